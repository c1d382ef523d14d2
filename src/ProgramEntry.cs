/*
 * Starts either a short-lived AppKit event loop that waits for URLs handed over by the system, or,
 * when arguments are given, runs them directly through Application and returns its exit code.
 */
using System;
using AppKit;
using CoreFoundation;
using Zalbevan;
using Zalbevan.Service.ZalbevanServiceTool;

internal static class ProgramEntry
{
    private static Int32 Main(String[] args)
    {
        NSApplication.Init();

        if (args.Length == 0)
        {
            NSApplication.SharedApplication.Delegate = new AppDelegate();
            Tracer.Trace($"Creating an {nameof(AppDelegate)} since no arguments have been provided");

            // One second is 1000000000 nanoseconds; if no open event has ended the app by then, it
            // quits itself.
            DispatchQueue.MainQueue.DispatchAfter(
                new DispatchTime(DispatchTime.Now, 1000000000),
                () =>
                {
                    Tracer.Trace("Application was inactive for over a second, terminating");
                    NSApplication.SharedApplication.Terminate(null);
                });

            NSApplication.Main(args);

            return 0;
        }

        var app = new Application(NativeApiLoader.Load());
        return app.Execute(args);
    }
}
