/*
 * Wraps a Dictionary in a Clojure-style API. Assoc, Dissoc and Clear change this instance in place
 * and return it for chaining. The indexer yields default for a missing key instead of throwing,
 * and NotNullMap rejects null values in Assoc.
 */
using System.Collections.Generic;

namespace Components
{
    /// <summary>
    /// Clojure中的map
    /// </summary>
    public class Map<TKey, TValue>
    {
        /// <summary>
        /// Read-only: writes go through Assoc. A missing key reads as default, such as 0 for int or
        /// null for a class, which cannot be told apart from a stored default.
        /// </summary>
        public TValue this[TKey key]
        {
            get
            {
                if (ContainsKey(key))
                {
                    return map[key];
                }
                else
                {
                    return default(TValue);
                }
            }
        }
        public bool ContainsKey(TKey key)
        {
            return map.ContainsKey(key);
        }
        public virtual Map<TKey, TValue> Assoc(TKey key, TValue value)
        {
            if (ContainsKey(key))
            {
                map[key] = value;
            }
            else
            {
                map.Add(key, value);
            }
            return this;
        }
        /// <summary>
        /// Removing a key that is not present does nothing.
        /// </summary>
        public Map<TKey, TValue> Dissoc(TKey key)
        {
            if (ContainsKey(key))
            {
                map.Remove(key);
            }
            return this;
        }
        public IEnumerable<TKey> Keys { get { return map.Keys; } }
        public IEnumerable<TValue> Values { get { return map.Values; } }
        public IEnumerable<KeyValuePair<TKey, TValue>> KeyValues { get { return map; } }
        public Map<TKey, TValue> Clear() { map.Clear(); return this; }

        private Dictionary<TKey, TValue> map = new Dictionary<TKey, TValue>();
    }

    /// <summary>
    /// 对于null值会抛出异常的Map
    /// </summary>
    public class NotNullMap<TKey, TValue> : Map<TKey, TValue>
    {
        /// <summary>
        /// For a value-type TValue the null check never fires, so only reference or nullable values
        /// can be rejected.
        /// </summary>
        public override Map<TKey, TValue> Assoc(TKey key, TValue value)
        {
            if (value == null)
            {
                throw new System.Exception("value cannot be null");
            }
            else
            {
                return base.Assoc(key, value);
            }
        }
    }
}
