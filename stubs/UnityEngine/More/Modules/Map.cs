// Part of the engine stand-in: a small key-value list for the stand-in types' own data. Unlike a Dictionary it is
// serializable field by field, so Object.Instantiate gives a copy its own entries instead of sharing them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    internal sealed class Map<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
    {
        List<TKey> keys = new List<TKey>();
        List<TValue> values = new List<TValue>();

        public Map() { }
        public Map(Map<TKey, TValue> other) { keys = new List<TKey>(other.keys); values = new List<TValue>(other.values); }

        public int Count => keys.Count;
        public IEnumerable<TValue> Values => values;
        int IndexOf(TKey key) => keys.IndexOf(key);

        public TValue this[TKey key]
        {
            get { int i = IndexOf(key); if (i < 0) throw new KeyNotFoundException(key?.ToString()); return values[i]; }
            set { int i = IndexOf(key); if (i < 0) { keys.Add(key); values.Add(value); } else values[i] = value; }
        }
        public bool TryGetValue(TKey key, out TValue value)
        {
            int i = IndexOf(key);
            value = i < 0 ? default : values[i];
            return i >= 0;
        }
        public bool ContainsKey(TKey key) => IndexOf(key) >= 0;
        public bool Remove(TKey key)
        {
            int i = IndexOf(key);
            if (i < 0) return false;
            keys.RemoveAt(i); values.RemoveAt(i);
            return true;
        }
        public void Clear() { keys.Clear(); values.Clear(); }
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            for (int i = 0; i < keys.Count; i++) yield return new KeyValuePair<TKey, TValue>(keys[i], values[i]);
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
