using System.Collections.Generic;
using System.Linq;

namespace GameBase
{
    public static class ExtendDictionary
    {
        /// <summary>
        /// Joins the entries as key, kvSplit, value, with itemSplit between entries, e.g. {a:1, b:2}
        /// with "=" and "&amp;" gives "a=1&amp;b=2". A null dictionary gives null.
        /// </summary>
        public static string printDict<TKey, TValue>(this Dictionary<TKey, TValue> dict, string kvSplit, string itemSplit)
        {
            return dict == null ? null : string.Join(itemSplit, dict.Select(kv => $"{kv.Key}{kvSplit}{kv.Value}"));
        }
    }
}
