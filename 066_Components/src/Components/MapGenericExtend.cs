/*
 * Adds null-tolerant lookup, get-or-create, in-place update and first-match search to Map, each
 * returning the map or the found value so calls can be chained.
 */
using System;
using System.Collections.Generic;

namespace Components
{
    /// <summary>
    /// 拥有更新某些元素且更新后返回更新对象的扩展方法
    ///（例如 map.Update("a", a => ++a["count"]).Assoc("b", 1) ）
    /// </summary>
    public static class MapGenericExtend
    {
        public static TValue SafeGet<TKey, TValue>(this Map<TKey, TValue> map, TKey key)
        {
            if (map != null && key != null)
            {
                return map[key];
            }

            return default(TValue);
        }

        public static TValue GetOrNew<TKey, TValue>(this Map<TKey, TValue> map, TKey key) where TValue : new()
        {
            return map.GetOrCreate(key, () => new TValue());
        }

        /// <summary>
        /// A null map returns default without calling creator. A missing key or a stored null calls
        /// creator once and stores the result. For a value-type TValue a missing key reads as
        /// default, which is never null, so nothing is created.
        /// </summary>
        public static TValue GetOrCreate<TKey, TValue>(this Map<TKey, TValue> map, TKey key, Func<TValue> creator)
        {
            if (map == null)
            {
                return default(TValue);
            }
            else
            {
                var value = map[key];
                if (value == null)
                {
                    value = creator.Invoke();
                    map.Assoc(key, value);
                }
                return value;
            }
        }

        /// <summary>
        /// The updater sees default for a missing key; for example, Update("n", v =&gt; v + 1) on
        /// an empty int map stores 1.
        /// </summary>
        public static Map<TKey, TValue> Update<TKey, TValue>(this Map<TKey, TValue> map, TKey key, Func<TValue, TValue> updater)
        {
            var val = map[key];
            val = updater(val);
            map.Assoc(key, val);
            return map;
        }

        /// <summary>
        /// Returns the first matching pair in dictionary enumeration order, or a pair of default
        /// key and value when nothing matches.
        /// </summary>
        public static KeyValuePair<TKey, TValue> Find<TKey, TValue>(this Map<TKey, TValue> map, Func<KeyValuePair<TKey, TValue>, bool> condition)
        {
            foreach (var pair in map.KeyValues)
            {
                if (condition(pair))
                {
                    return pair;
                }
            }
            return default(KeyValuePair<TKey, TValue>);
        }
    }
}
