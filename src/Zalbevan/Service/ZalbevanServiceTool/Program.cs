/*
 * With arguments, the entry point runs them through an Application built from NativeApiLoader.Load
 * and returns its exit code; without arguments, it starts the Cocoa run loop and terminates
 * shortly after.
 */
namespace Zalbevan.Service.ZalbevanServiceTool;

using System;

using AppKit;

using CoreFoundation;

using Foundation;

class Program
{
    static Int32 Main(String[] args)
    {
        NSApplication.Init();

        if (args.Length > 0)
        {
            var application = new Application(NativeApiLoader.Load());
            return application.Execute(args);
        }

        NSApplication.SharedApplication.Delegate = new AppDelegate();

        Tracer.Trace("No Scheme url passed to application: launching app normally");
        // The delay is 750000000 ns, which is 0.75 s after now.
        DispatchQueue.MainQueue.DispatchAfter(new DispatchTime(DispatchTime.Now, 750000000), (() =>
        {
            Tracer.Trace("Terminating the Application after delay");
            NSApplication.SharedApplication.Terminate(null);
        }));

        NSApplication.Main(args);

        return 0;
    }
}
