using System;
using System.Collections.Generic;
using System.Threading.Tasks;

/// <summary>
/// In the global namespace, so every part's code sees it without a using.
/// </summary>
public static class EnumerableExtension
{
    /// <summary>
    /// Runs at once; the completed task it returns lets a caller wait on the loop like on any
    /// other step.
    /// </summary>
    public static Task ForEach<T>(this IEnumerable<T> items, Action<T> action)
    {
        foreach (var item in items)
            action(item);
        return Task.CompletedTask;
    }

    /// <summary>
    /// The action also gets each item's position, counting from 0.
    /// </summary>
    public static void ForEach<T>(this IEnumerable<T> items, Action<T, int> action)
    {
        var index = 0;
        foreach (var item in items)
            action(item, index++);
    }
}
