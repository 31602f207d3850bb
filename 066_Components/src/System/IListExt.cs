/*
 * Compares lists loosely, treating them as sets of elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nornerio.Bamboo.Utils;

namespace System
{
    public static class IListExt
    {
        /// <summary>
        /// Null and empty count as equal. Otherwise the lengths must match and each element must
        /// appear in the other list, with repeats not counted, so [1,1,2] and [1,2,2] compare
        /// equal.
        /// </summary>
        public static bool LooseEqual<T>(this IList<T> array, IList<T> other) {
            // 先判断是是否是null或者empty
            if (array.IsNullOrEmpty() && other.IsNullOrEmpty()) {
                return true;
            }

            if (array.IsNullOrEmpty() || other.IsNullOrEmpty()) {
                return false;
            }
            
            if (array.SafeLength() != other.SafeLength()) {
                return false;
            }

            return array.All(e => other.Contains(e)) && other.All(e => array.Contains(e));
        }
    }
}
