/*
 * Maps each EmotionAtmosphereId to an Item that holds the prefab shown for it, authored as a
 * ScriptableObject asset; GetItem builds a lookup dictionary from the serialized array on its
 * first call and answers every later call from that dictionary.
 */
namespace Components.EmotionAtmosphere
{
    using System;
    using System.Collections.Generic;
    using Nornerio.CoreData.Hyperlink.Extends.Types;
    using UnityEngine;

    [CreateAssetMenu(menuName="NORNERIO/情境配置表")]
    public class EmotionAtmosphereConfig : ScriptableObject
    {
#pragma warning disable 0649

        [Serializable]
        public class Item
        {
            public EmotionAtmosphereId id;
            public GameObject          emotionPrefab; // 情绪素材表现
        }
        
        [SerializeField]
        private Item[]             items;
        
#pragma warning restore 0649
        
        private Dictionary<EmotionAtmosphereId, Item> _dict;

        public Item GetItem(EmotionAtmosphereId id)
        {
            if (_dict is null)
            {
                _dict = new Dictionary<EmotionAtmosphereId, Item>();
                foreach (var item in items)
                {
                    // The indexer assignment means a duplicate id keeps the last item in the array
                    // instead of throwing.
                    _dict[item.id] = item;
                }
            }

            return _dict.TryGetValue(id, out var i) ? i : null;
        }
    }
}
