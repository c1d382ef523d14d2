// Stand-in for macOS's Foundation: only the members the program calls.
namespace Foundation;

using System;

public class NSObject
{
}

public class NSUrl : NSObject
{
    private readonly String _text;

    public NSUrl(String text)
    {
        _text = text;
    }

    public override String ToString() => _text;
}

/// <summary>
/// Names a class for the Objective-C runtime; here it only marks the class.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class RegisterAttribute : Attribute
{
    public RegisterAttribute(String name)
    {
    }
}
