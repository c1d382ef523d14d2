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
    /// Delivers the launch's open request first, as Cocoa does while it finishes launching: redirected
    /// standard input holds its URLs, one a line. Then runs the main queue's blocks at their times until
    /// Terminate is called or none is left.
    /// </summary>
    public static void Main(String[] args)
    {
        var application = SharedApplication;
        if (Console.IsInputRedirected)
        {
            var urls = Console.In.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            if (urls.Length > 0)
                application.Delegate.OpenUrls(application, Array.ConvertAll(urls, url => new NSUrl(url)));
        }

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
