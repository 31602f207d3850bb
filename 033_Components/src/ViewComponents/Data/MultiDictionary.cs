/*
 * Two keyed containers. Map wraps a dictionary: reading a missing key gives the default value, and
 * writes return the map for chaining. MultiDictionary keeps a list of values per key, with
 * duplicates allowed. Extensions on Map add get-or-create and read-modify-write helpers.
 */
using System.Collections;
using System.Collections.Generic;

namespace ViewComponents.Data
{
    public class Map<TKey, TValue>
    {
        private Dictionary<TKey, TValue> map = new Dictionary<TKey, TValue>();

        public TValue this[TKey key] => ContainsKey(key) ? map[key] : default(TValue);
        public bool ContainsKey(TKey key) => map.ContainsKey(key);

        /// <summary>
        /// Adds or replaces, so assigning an existing key never throws.
        /// </summary>
        public Map<TKey, TValue> Assoc(TKey key, TValue value)
        {
            if (ContainsKey(key))
                map[key] = value;
            else
                map.Add(key, value);
            return this;
        }

        public Map<TKey, TValue> Dissoc(TKey key)
        {
            if (ContainsKey(key))
                map.Remove(key);
            return this;
        }

        public IEnumerable<TKey> Keys => map.Keys;
        public IEnumerable<TValue> Values => map.Values;
        public IEnumerable<KeyValuePair<TKey, TValue>> KeyValues => map;

        public Map<TKey, TValue> Clear()
        {
            map.Clear();
            return this;
        }
    }

    public static class MapGenericExtend
    {
        public static TValue GetOrNew<TKey, TValue>(this Map<TKey, TValue> map, TKey key)
            where TValue : new()
        {
            if (map == null)
                return default;
            // A missing key reads as null for reference types, so both missing and null-valued
            // keys get a fresh instance stored.
            var value = map[key];
            if (value == null)
            {
                value = new TValue();
                map.Assoc(key, value);
            }

            return value;
        }

        public static Map<TKey, TValue> Update<TKey, TValue>(this Map<TKey, TValue> map, TKey key,
            System.Func<TValue, TValue> updater)
        {
            // A missing key reaches the updater as default(TValue); e.g. on an empty Map<string,
            // int>, Update("a", v => v + 1) stores 1.
            var value = map[key];
            value = updater(value);
            map.Assoc(key, value);
            return map;
        }
    }


    public class MultiDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, List<TValue>>>
    {
        private Dictionary<TKey, List<TValue>> dict = new Dictionary<TKey, List<TValue>>();

        public void Add(TKey key, TValue value)
        {
            if (!dict.TryGetValue(key, out var list))
                dict[key] = new List<TValue>() { value };
            else
                list.Add(value);
        }

        public void Remove(TKey key, TValue value)
        {
            // Removes only the first equal value and leaves an empty list in place, so keys are
            // never dropped.
            if (dict.TryGetValue(key, out var list))
                list.Remove(value);
        }

        public List<TValue> this[TKey key]
        {
            get
            {
                // Reading a missing key inserts an empty list, so the returned list can be added
                // to directly and its changes show in the dictionary; Keys and enumeration can
                // therefore include keys with no values.
                if (!dict.TryGetValue(key, out var list))
                {
                    list = new List<TValue>();
                    dict[key] = list;
                }

                return list ?? new List<TValue>();
            }
        }

        public int Count
        {
            get
            {
                var result = 0;
                foreach (var value in dict.Values)
                    result += value.Count;
                return result;
            }
        }

        public bool IsEmpty
        {
            get
            {
                foreach (var value in dict.Values)
                    if (value.Count > 0)
                        return false;
                return true;
            }
        }

        public IEnumerable<TKey> Keys => dict.Keys;

        public bool ContainsKey(TKey key)
        {
            // Keys whose lists are empty count as absent here and in IsEmpty.
            return dict.ContainsKey(key) && dict[key].Count > 0;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return dict.GetEnumerator();
        }

        public IEnumerator<KeyValuePair<TKey, List<TValue>>> GetEnumerator()
        {
            return dict.GetEnumerator();
        }
    }
}
