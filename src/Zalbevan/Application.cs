namespace Zalbevan;

using System;
using System.Runtime.InteropServices;

/// <summary>
/// One connection to the service, through its native library.
/// </summary>
public class Application
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate Int32 ExecuteFunction(
        Int32 argc, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] String[] argv);

    private readonly ExecuteFunction _execute;

    public Application(IntPtr nativeApi)
    {
        _execute = Marshal.GetDelegateForFunctionPointer<ExecuteFunction>(NativeLibrary.GetExport(nativeApi, "execute"));
    }

    /// <summary>
    /// Hands every argument to the service as one command and returns the service's result.
    /// </summary>
    public Int32 Execute(params String[] args) => _execute(args.Length, args);
}
