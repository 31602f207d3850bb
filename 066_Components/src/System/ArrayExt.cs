/*
 * Null-tolerant helpers for arrays: length, index checks, reads with a fallback, truncated copies,
 * and appends that return new arrays.
 */
using System;
using Nornerio.Bamboo.Utils;

namespace System
{
    public static class ArrayExt
    {
        public static int SafeLength(this Array array) {
            return array?.Length ?? 0;
        }
        
        public static bool IsValidIdx(this Array array, int idx) =>
            array is not null && idx >= 0 && idx < array.Length;
        
        /// <summary>
        /// An out-of-range index or a null array yields defaultValue, and for reference types a
        /// null element is replaced by it as well. The cast throws if the element is not a T.
        /// </summary>
        public static T SafeGetWithDefault<T>(this Array array, int idx, T defaultValue) {
            T v = IsValidIdx(array, idx) ? (T)array.GetValue(idx) : defaultValue;
            if (typeof(T).IsClass && v == null) {
                v = defaultValue;
            }
            return v;
        }
        
        public static T SafeGet<T>(this Array array, int idx, int defaultIdx = 0) {
            // The fallback is the element at defaultIdx, the first one unless stated, so [a, b,
            // c].SafeGet(5) returns a; an empty array falls back to default(T).
            var defaultValue = IsValidIdx(array, defaultIdx) ? (T)array.GetValue(defaultIdx) : default;
            return SafeGetWithDefault<T>(array, idx, defaultValue);
        }
        
        /// <summary>
        /// Typed form of the one above, so the element type is inferred from the array.
        /// </summary>
        public static T SafeGet<T>(this T[] array, int idx, int defaultIdx = 0) =>
            SafeGet<T>((Array)array, idx, defaultIdx);
        
        public static bool IsNullOrEmpty(this Array array) {
            return array.SafeLength() == 0;
        }
        
        /// <summary>
        /// Returns null for a null or empty source; num must not exceed the source length, or
        /// Array.Copy throws.
        /// </summary>
        public static T[] Copy<T>(this Array array, int num) {
            if (IsNullOrEmpty(array)) {
                return null;
            }
            T[] newArray = new T[num];
            Array.Copy(array, newArray, num);
            return newArray;
        }

        public static T[] Copy<T>(this T[] array, int num) => Copy<T>((Array)array, num);

        /// <summary>
        /// Both concatenation forms allocate a new array, and neither accepts a null array.
        /// </summary>
        public static T[] Add<T>(this Array array, T[] add) {
            T[] newAry = new T[array.Length + add.Length];
            Array.Copy(array, newAry, array.Length);
            Array.Copy(add, 0, newAry, array.Length, add.Length);
            return newAry;
        }
        
        public static T[] Add<T>(this Array array, T newOne) {
            T[] newAry = new T[array.Length + 1];
            Array.Copy(array, newAry, array.Length);
            newAry[array.Length] = newOne;
            return newAry;
        }
    }
}
