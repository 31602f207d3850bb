using System;
using System.Collections.Generic;

/// <summary>
/// In the global namespace, so every part's code sees it without a using.
/// </summary>
public static class EnumerableExtension
{
    public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
    {
        foreach (var item in items)
            action(item);
    }
}
