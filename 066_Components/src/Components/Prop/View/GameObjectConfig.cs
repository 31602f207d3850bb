/*
 * An asset mapping string keys to GameObjects through a linear search of the cfg list.
 * GetOrDefault falls back to defaultItem when no entry matches.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Components.Prop.View
{
    [CreateAssetMenu(menuName = "NORNERIO/GameObject配置表")]
    public class GameObjectConfig : ScriptableObject
    {
        /// <summary>
        /// 默认的GameObject
        /// </summary>
        [SerializeField]
        private GameObject defaultItem;
        
        /// <summary>
        /// 配置表
        /// </summary>
        [SerializeField] protected List<GameObjectItem> cfg;

        /// <summary>
        /// With duplicate keys the first entry wins, and the search is linear in the list length.
        /// </summary>
        public bool TryGetValue(string key, out GameObject value)
        {
            foreach (var item in cfg)
            {
                if (item.key == key)
                {
                    value = item.value;
                    return true;
                }
            }
            value = null;
            return false;
        }
        
        /// <summary>
        /// A matched entry whose value is null returns null rather than defaultItem.
        /// </summary>
        public GameObject GetOrDefault(string key)
        {
            return TryGetValue(key,out var value) ? value : defaultItem;
        }
    }

    [System.Serializable]
    public class GameObjectItem
    {
        public string key;
        public GameObject value;
    }
}
