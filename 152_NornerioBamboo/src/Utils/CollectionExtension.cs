using System.Collections.Generic;

namespace Nornerio.Bamboo.Utils
{
    /// <summary>
    /// Null-safe reads of arrays and lists: null counts as empty.
    /// </summary>
    public static class CollectionExtension
    {
        public static int SafeLength<T>(this T[] array)
        {
            return array?.Length ?? 0;
        }

        public static int SafeLength<T>(this IList<T> list)
        {
            return list?.Count ?? 0;
        }

        public static bool IsNullOrEmpty<T>(this T[] array)
        {
            return array.SafeLength() == 0;
        }

        public static bool IsNullOrEmpty<T>(this IList<T> list)
        {
            return list.SafeLength() == 0;
        }

        /// <summary>
        /// defaultValue when index is out of range or the element there is null.
        /// </summary>
        public static T SafeGetWithDefault<T>(this T[] array, int index, T defaultValue = default)
        {
            return SafeGetWithDefault((IList<T>) array, index, defaultValue);
        }

        /// <summary>
        /// Falls back to the element at defaultIndex, or default(T) when that is out of range too.
        /// </summary>
        public static T SafeGet<T>(this T[] array, int index, int defaultIndex = 0)
        {
            return SafeGetWithDefault(array, index, SafeGetWithDefault(array, defaultIndex));
        }

        public static T SafeGetWithDefault<T>(this IList<T> list, int index, T defaultValue = default)
        {
            if (list == null || index < 0 || index >= list.Count)
                return defaultValue;
            var value = list[index];
            return value == null ? defaultValue : value;
        }
    }
}
