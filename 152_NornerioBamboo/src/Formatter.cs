using System;
using System.Collections.Generic;
using System.Linq;

namespace Nornerio.Bamboo
{
    /// <summary>
    /// Joins collections into one line of text for logs and labels.
    /// </summary>
    public static class Formatter
    {
        public static string Format<T>(this IEnumerable<T> items, string separator)
        {
            return items == null ? string.Empty : string.Join(separator, items);
        }

        public static string Format<TKey, TValue>(IEnumerable<KeyValuePair<TKey, TValue>> pairs, string keyValueSeparator, string separator)
        {
            return Format(pairs?.Select(p => p.Key + keyValueSeparator + p.Value), separator);
        }

        /// <summary>
        /// Each item goes through toString; with no items the text is whenEmpty.
        /// </summary>
        public static string FormatEnumerable<T>(IEnumerable<T> items, Func<T, string> toString, string separator, string whenEmpty)
        {
            var texts = items?.Select(toString).ToList();
            return texts == null || texts.Count == 0 ? whenEmpty : string.Join(separator, texts);
        }
    }
}
