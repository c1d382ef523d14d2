// Stand-in for macOS's AppKit: an application whose run loop runs the main queue's blocks.
namespace AppKit;

using System;
using System.Threading;
using CoreFoundation;
using Foundation;

public class NSApplicationDelegate : NSObject
{
    public virtual void OpenUrls(NSApplication application, NSUrl[] urls)
    {
    }
}

public class NSApplication : NSObject
{
    private Boolean _terminated;

    public static NSApplication SharedApplication { get; } = new NSApplication();

    public NSApplicationDelegate Delegate { get; set; }

    public static void Init()
    {
    }

    /// <summary>
    /// Runs the main queue's blocks at their times until Terminate is called or none is left.
    /// </summary>
    public static void Main(String[] args)
    {
        var application = SharedApplication;
        while (!application._terminated && DispatchQueue.MainQueue.TakeNext() is { } block)
        {
            var wait = block.Time - DateTime.UtcNow;
            if (wait > TimeSpan.Zero)
                Thread.Sleep(wait);
            block.Action();
        }
    }

    public void Terminate(NSObject sender)
    {
        _terminated = true;
    }
}
