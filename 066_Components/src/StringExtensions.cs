using System;
using System.Text;

/// <summary>
/// Small helpers the views and reports call on strings and values.
/// </summary>
public static class StringExtensions
{
    /// <summary>
    /// Analytics ids take only ASCII letters, digits and '_': any other character is written as
    /// 'u' and its four hex digits.
    /// </summary>
    public static string ToGAUnicodeString(this string text)
    {
        var builder = new StringBuilder(text.Length);
        foreach (var c in text)
        {
            if (c < 128 && (char.IsLetterOrDigit(c) || c == '_'))
                builder.Append(c);
            else
                builder.Append('u').Append(((int)c).ToString("x4"));
        }
        return builder.ToString();
    }

    /// <summary>
    /// The function applied to the value, so a call can follow a null-conditional.
    /// </summary>
    public static TResult Apply<T, TResult>(this T value, Func<T, TResult> func)
    {
        return func(value);
    }
}
