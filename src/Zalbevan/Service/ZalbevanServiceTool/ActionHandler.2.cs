namespace Zalbevan.Service.ZalbevanServiceTool;

using System;
using System.Collections.Generic;
using System.IO;

public static class ActionHandler
{
    /// <summary>
    /// Maps a file extension to the service command that receives the file path. Extensions missing
    /// from this table are logged and skipped.
    /// </summary>
    private static readonly Dictionary<String, String> _allowedExtensions = new Dictionary<String, String>
    {
        { "dll", "Zalbevan.VariableProfileBrowser" },
        { "bundle", "Zalbevan.VariableProfileBrowser" },
        { "so", "Zalbevan.VariableProfileBrowser" },
        { "zalbevanplugin", "Zalbevan.VariableProfileBrowser" },
        { "dca", "Zalbevan.ActionEditor" },
        { "lpa", "Zalbevan.VariableProfileBrowser" }
    };

    /// <summary>
    /// Each URI is handled on its own, so one unsupported or missing entry does not stop the rest.
    /// Any exception ends the whole batch and is logged rather than rethrown.
    /// </summary>
    public static void HandleUris(Uri[] uris)
    {
        try
        {
            // A single service connection is shared by every URI in the batch.
            var application = new Application(NativeApiLoader.Load());

            foreach (var uri in uris)
            {
                // get uri string
                var uriString = uri.OriginalString;
                var uriScheme = uri.Scheme;
                var uriLocalPath = uri.LocalPath;
                switch (uriScheme)
                {
                    case "zalbevan":
                        Tracer.Trace($"Handling zalbevan URI: {uri}\"");
                        // Passes the URI text exactly as received rather than its normalized form.
                        application.Execute("-zalbevanuri", uriString);
                        break;

                    case "file":
                        // Checks that the file exists before its extension is looked up. A missing
                        // file is skipped with a warning.
                        if (!File.Exists(uriLocalPath))
                        {
                            Tracer.Warning($"Original file specified in file URI does not exist: \"{uriLocalPath}\"");
                            break;
                        }

                        var extension = Path.GetExtension(uriLocalPath);
                        if (extension.IsNullOrEmpty())
                        {
                            Tracer.Warning($"File URI does not specify a known file type: \"{uriLocalPath}\"");
                            break;
                        }

                        if (!_allowedExtensions.TryGetValue(extension, out var command))
                        {
                            Tracer.Warning($"File URI specifies, \"{extension}\", an unknown file type");
                            break;
                        }

                        Tracer.Trace($"Executing API Command: \"{command}\", Argument: \"{uriLocalPath}\"");
                        application.Execute(command, uriLocalPath);
                        break;

                    default:
                        Tracer.Warning($"URI does not specify one of the supported schemes: \"{uriString}\"");
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            Tracer.Error("Error handling URI", ex);
        }
    }
}
