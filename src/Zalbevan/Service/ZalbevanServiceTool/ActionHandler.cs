/*
 * Turns URIs opened from outside into Application commands. URIs with the custom scheme are passed
 * on as a plugin service call. Existing local files are mapped by extension to an action command.
 * One Application is built per batch and reused for every URI.
 */
namespace Zalbevan.Service.ZalbevanServiceTool
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    public static partial class ActionHandler
    {
        /// <summary>
        /// Maps a dotted file extension to the command line switch that runs it; lookups use the
        /// default ordinal comparer, so case must match exactly.
        /// </summary>
        private static readonly Dictionary<String, String> SupportedExtensions =
            new()
            {
                { ".lpaction", "-exec.lpaction" },
                { ".lpext", "-exec.lpaction" },
                { ".lua", "-exec.lpaction" },
                { ".wrappedlua", "-exec.lpaction" },
                { ".lpscripts", "-exec.lpscripts" }
            };

        public static void HandleUris(Uri[] uris)
        {
            // Any exception ends the whole batch, so URIs after the failing one are not handled.
            try
            {
                var app = new Application(NativeApiLoader.Load());
                for (var i = 0; i < uris.Length; i++)
                {
                    var uri = uris[i];

                    var uriString = uri.OriginalString;
                    var uriLocalPath = uri.LocalPath;
                    var uriScheme = uri.Scheme;

                    if (uriScheme == "zalbevan")
                    {
                        Tracer.Trace($"Executing '{uri}'");
                        app.Execute("-execpluginservice", uriString);
                        continue;
                    }

                    if (uriScheme != "file")
                    {
                        Tracer.Warning($"The provided URI contains an unsupported scheme: '{uriString}'");
                        continue;
                    }

                    if (!File.Exists(uriLocalPath))
                    {
                        Tracer.Warning($"The file specified in the URI could not be found: '{uriLocalPath}'");
                        continue;
                    }

                    // GetExtension keeps the leading dot, so '/tmp/run.lua' gives '.lua', which
                    // maps to '-exec.lpaction'; an extension absent from SupportedExtensions is
                    // retried with the dot cut off.
                    var fileExtension = Path.GetExtension(uriLocalPath);
                    // A file such as 'notes' with no dot yields an empty extension and is skipped.
                    if (fileExtension.IsNullOrEmpty())
                    {
                        Tracer.Warning($"The extension of the provided URI is empty: '{uriLocalPath}'");
                        continue;
                    }

                    // The keys of _allowedExtensions have no leading dot.
                    if (!SupportedExtensions.TryGetValue(fileExtension, out var actionType)
                        && !_allowedExtensions.TryGetValue(fileExtension[1..], out actionType))
                    {
                        Tracer.Warning($"The provided URI ({fileExtension}) contains an unsupported extension");
                        continue;
                    }

                    Tracer.Trace($"Executing '{actionType}' action with file '{uriLocalPath}'");
                    app.Execute(actionType, uriLocalPath);
                }
            }
            catch (Exception ex)
            {
                Tracer.Error("Failed to handle a URI; you may have forgotten to remove the old bundle", ex);
            }
        }
    }
}
