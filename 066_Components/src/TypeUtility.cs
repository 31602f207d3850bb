using System;
using System.Collections.Generic;

/// <summary>
/// Small helpers over collections that callers in any namespace reach without a using.
/// </summary>
public static class TypeUtility
{
    public static void ForEach<T>(IEnumerable<T> items, Action<T> action)
    {
        foreach (var item in items)
        {
            action(item);
        }
    }
}
