/*
 * Receives the URLs the system opens with the app, converts them to Uri values for ActionHandler,
 * then quits so the process ends once they are handled.
 */
namespace Zalbevan.Service.ZalbevanServiceTool
{
    using System;
    using System.Linq;
    using AppKit;
    using Foundation;

    [Register("ZalbevanServiceToolAppDelegate")]
    public class AppDelegate : NSApplicationDelegate
    {
        public override void OpenUrls(NSApplication application, NSUrl[] urls)
        {
            ActionHandler.HandleUris(urls.Select(url => new Uri(url.ToString())).ToArray());
            NSApplication.SharedApplication.Terminate(this);
        }
    }
}
