/*
 * Holds a table from dot-less file extensions to the application name associated with each, for
 * use within ActionHandler.
 */
namespace Zalbevan.Service.ZalbevanServiceTool;

using System;
using System.Collections.Generic;

public static partial class ActionHandler
{
    /// <summary>
    /// The default comparer matches keys case-sensitively, so "DLL" misses.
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
}
