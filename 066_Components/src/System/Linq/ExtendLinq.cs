/*
 * LINQ extensions for multiset containment and for treating a null sequence as empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace System.Linq
{
    public static class ExtendLinq
    {
        /// <summary>
        /// 判断是否包含所有items
        /// </summary>
        public static bool ContainsAll<T>(this IEnumerable<T> set0, IEnumerable<T> set1) {
            // Removes each matched item from a copy of set0, so repeats count: [2,2,5] contains
            // [2,2], but [2,5] does not.
            var l = new List<T>(set0);
            foreach (var item in set1) {
                if (l.Contains(item) == false) {
                    return false;
                }
                l.Remove(item);
            }

            return true;
        }

        /// <summary>
        /// Lets callers enumerate a possibly null sequence without a null check.
        /// </summary>
        public static IEnumerable<T> OrEmpty<T>(this IEnumerable<T> e) =>
            e ?? Enumerable.Empty<T>();
    }
}
