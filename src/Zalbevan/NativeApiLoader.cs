namespace Zalbevan;

using System;
using System.Runtime.InteropServices;

public static class NativeApiLoader
{
    /// <summary>
    /// Loads the service's native library from the program's folder; the platform's prefix and
    /// suffix are added to its name.
    /// </summary>
    public static IntPtr Load() =>
        NativeLibrary.Load("ZalbevanNativeApi", typeof(NativeApiLoader).Assembly, DllImportSearchPath.AssemblyDirectory);
}
