using System;
using System.Diagnostics;
using System.Reflection;

/// <summary>
/// Console logging that prefixes each message with the coloured tag and category of the calling
/// class's [PrettyLog.Provider], when it has one.
/// </summary>
public static class PrettyLog
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ProviderAttribute : Attribute
    {
        public readonly string Tag;
        public readonly string Category;
        public readonly string TagColor;
        public readonly string CategoryColor;

        public ProviderAttribute(string tag, string category, string tagColor, string categoryColor)
        {
            Tag = tag;
            Category = category;
            TagColor = tagColor;
            CategoryColor = categoryColor;
        }
    }

    public static void Log(string format, params object[] args)
    {
        UnityEngine.Debug.Log(Prefix() + Format(format, args));
    }

    public static void Warn(string format, params object[] args)
    {
        UnityEngine.Debug.LogWarning(Prefix() + Format(format, args));
    }

    public static void Error(string format, params object[] args)
    {
        UnityEngine.Debug.LogError(Prefix() + Format(format, args));
    }

    /// <summary>
    /// The parts are joined with spaces, with no format placeholders.
    /// </summary>
    public static void ErrorEasy(params object[] parts)
    {
        UnityEngine.Debug.LogError(Prefix() + string.Join(" ", parts));
    }

    static string Format(string format, object[] args)
    {
        return args == null || args.Length == 0 ? format : string.Format(format, args);
    }

    static string Prefix()
    {
        // Frame 2 is the method that called Log, Warn, Error or ErrorEasy.
        var provider = new StackFrame(2).GetMethod()?.DeclaringType?.GetCustomAttribute<ProviderAttribute>();
        return provider == null
            ? string.Empty
            : $"<color={provider.TagColor}>[{provider.Tag}]</color><color={provider.CategoryColor}>[{provider.Category}]</color> ";
    }
}
