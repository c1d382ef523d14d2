// Stand-in for macOS's CoreFoundation: the main dispatch queue, run by AppKit's NSApplication.Main.
namespace CoreFoundation;

using System;
using System.Collections.Generic;
using System.Linq;

public class DispatchTime
{
    internal readonly DateTime Time;

    private DispatchTime(DateTime time)
    {
        Time = time;
    }

    public DispatchTime(DispatchTime when, Int64 nanoseconds)
        : this(when.Time.AddTicks(nanoseconds / 100))
    {
    }

    public static DispatchTime Now => new DispatchTime(DateTime.UtcNow);
}

public class DispatchQueue
{
    public static DispatchQueue MainQueue { get; } = new DispatchQueue();

    private readonly List<(DateTime Time, Action Action)> _blocks = new List<(DateTime, Action)>();

    public void DispatchAfter(DispatchTime when, Action action) => _blocks.Add((when.Time, action));

    /// <summary>
    /// Takes out the earliest block, or null when none is queued.
    /// </summary>
    internal (DateTime Time, Action Action)? TakeNext()
    {
        if (_blocks.Count == 0)
            return null;
        var next = _blocks.MinBy(block => block.Time);
        _blocks.Remove(next);
        return next;
    }
}
