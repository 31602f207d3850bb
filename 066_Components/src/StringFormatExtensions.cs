/// <summary>
/// "{0}({1})".Format(a, b) reads as string.Format with the format first.
/// </summary>
public static class StringFormatExtensions
{
    public static string Format(this string format, params object[] args)
    {
        return string.Format(format, args);
    }
}
