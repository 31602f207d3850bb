/*
 * Asset lookup tables for stored items: the base class carries the item type and an untyped
 * lookup, and the generic subclass keys its assets by asset name in a dictionary built on first
 * access.
 */
using System.Collections.Generic;
using System.Linq;
using Nornerio.CoreData.StoredItem;
using UnityEngine;

namespace Components.Prop.View
{
    public abstract class StoredItemConfig : ScriptableObject
    {
        [SerializeField] private StoredItemType type;

        public StoredItemType Type => type;
        
        public abstract IEnumerable<string> ValidIds();
        public abstract Object Get(string key);
    }
    
    public abstract class StoredItemConfig<T> : StoredItemConfig where T:Object
    {
        [SerializeField] private T defaultValue;
        [Header("以文件名作为id")]
        [SerializeField] private T[] cfg;
        private Dictionary<string, T> dict;
        private Dictionary<string, T> Dict
        {
            get
            {
                // Built lazily from cfg; two assets sharing a name make Dictionary.Add throw
                // during this build.
                if (dict == null)
                {
                    dict = new Dictionary<string, T>();
                    foreach (T item in cfg)
                    {
                        dict.Add(item.name, item);
                    }
                }
                return dict;
            }
        }
        public T Default => defaultValue;
        
        public bool TryGetValue(string key, out T value)
        {
            return Dict.TryGetValue(key, out value);
        }

        /// <summary>
        /// Returns null for an unknown key, since TryGetValue leaves the default value.
        /// </summary>
        public override Object Get(string key)
        {
            T v = default;
            TryGetValue(key, out v);
            return v;
        }

        public Dictionary<string, T> GetAll() => Dict;

        /// <summary>
        /// Reads cfg directly, so it follows the array even when the cached dictionary is stale.
        /// </summary>
        public override IEnumerable<string> ValidIds() => cfg.Select(cfg => cfg.name);
        
        public void ClearCache()
        {
            // Dropping the cache makes the next lookup rebuild it from cfg, which is needed after
            // cfg changes.
            dict = null;
        }
    }
}
