namespace Zalbevan;

using System;

/// <summary>
/// Writes one line a message on standard error, named by its level.
/// </summary>
public static class Tracer
{
    public static void Trace(String message) => Write("trace", message);

    public static void Warning(String message) => Write("warning", message);

    public static void Error(String message, Exception exception) => Write("error", $"{message}: {exception}");

    private static void Write(String level, String message) => Console.Error.WriteLine($"[{level}] {message}");
}
