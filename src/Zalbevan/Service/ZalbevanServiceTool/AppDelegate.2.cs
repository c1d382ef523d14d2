using System;
using System.Linq;

using AppKit;

using CoreFoundation;

using Foundation;

using ObjCRuntime;

namespace Zalbevan.Service.ZalbevanServiceTool;

[Register("ZalbevanServiceToolAppDelegate")]
public class AppDelegate : NSApplicationDelegate
{
    public override void OpenUrls(NSApplication application, NSUrl[] urls)
    {
        // Converts each URL through its string form. A string that Uri cannot parse throws here,
        // before any URL is handled.
        ActionHandler.HandleUris(urls.Select(url => new Uri(url.ToString())).ToArray());
        // Quits once the batch is handled, so each launch serves one open request.
        NSApplication.SharedApplication.Terminate(this);
    }
}
