/*
 * Adds an extension-method form of String.IsNullOrEmpty for strings.
 */
namespace Zalbevan;

using System;

public static class StringExtensions
{
    public static Boolean IsNullOrEmpty(this String value) => String.IsNullOrEmpty(value);
}
