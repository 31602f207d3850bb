/*
 * Maps each key to a list of values, creating the list on the first Add or the first read and
 * keeping it when it becomes empty. Count, IsEmpty and ContainsKey look only at list contents, so
 * a key with an empty list counts as absent there but still appears in Keys and in enumeration.
 */
using System.Collections;
using System.Collections.Generic;

namespace Components
{
    /// <summary>
    /// 多值哈希表，Key不存在时返回空List，值为空List时不统计进Count
    /// </summary>
    public class MultiHashMap<TKey, TValue> : IEnumerable<KeyValuePair<TKey,List<TValue>>>
    {
        public void Add(TKey key, TValue value)
        {
            if (dict.TryGetValue(key, out var valueList))
            {
                valueList.Add(value);
            }
            else
            {
                valueList = new List<TValue>{value}; //new代替Clear
                dict[key] = valueList;
            }
        }

        /// <summary>
        /// Removes only the first equal value, and keeps the key even when its list becomes empty.
        /// </summary>
        public void Remove(TKey key, TValue value)
        {
            if (dict.TryGetValue(key, out var valueList))
            {
                valueList.Remove(value);
            }
        }

        /// <summary>
        /// A missing key gets an empty list stored under it, so items added to the returned list
        /// stay in the map.
        /// </summary>
        public List<TValue> this[TKey key]
        {
            get
            {
                if (dict.TryGetValue(key, out var val) == false)
                {
                    val = new List<TValue>();
                    dict[key] = val; //方便其它地方需要修改list中值时
                }
                return val ?? new List<TValue>();
            }
        }
        public int Count
        {
            get
            {
                // Sums the list sizes: {a:[1,2], b:[]} gives 2.
                int total = 0;
                foreach (var value in dict.Values)
                {
                    total += value.Count;
                }
                return total;
            }
        }
        public bool IsEmpty
        {
            get
            {
                foreach (var value in dict.Values)
                {
                    if (value.Count > 0)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public bool ContainsKey(TKey key)
        {
            return dict.ContainsKey(key) && dict[key].Count > 0;
        }

        public IEnumerable<TKey> Keys { get { return dict.Keys; } }

        /// <summary>
        /// Yields the live lists, so changes made through them change the map.
        /// </summary>
        public IEnumerator<KeyValuePair<TKey, List<TValue>>> GetEnumerator()
        {
            return dict.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return dict.GetEnumerator();
        }

        Dictionary<TKey, List<TValue>> dict = new Dictionary<TKey, List<TValue>>();
    }
}
