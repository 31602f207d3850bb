/*
 * Asset table that maps each show type to an appearance prefab and a dynamic effect prefab. It is
 * loaded once from Resources and indexed lazily on the first lookup.
 */
using System;
using System.Collections.Generic;

using Nornerio.CoreData.Hyperlink.Extends.Types;

using UnityEngine;
using UnityEngine.Serialization;

namespace Components.InteractiveProp.Scripts
{
    [CreateAssetMenu(menuName = "NORNERIO/交互特效表EffectShowTypeConfig", fileName = "EffectShowTypeConfig")]
    public class EffectShowTypeConfig : ScriptableObject
    {
        /// <summary>
        /// Cached on first access. If no asset named EffectShowTypeConfig is under Resources, it
        /// stays null and Instance tries to load it again on every call.
        /// </summary>
        private static EffectShowTypeConfig _instance;

        public static EffectShowTypeConfig Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = Resources.Load<EffectShowTypeConfig>("EffectShowTypeConfig");
                }

                return _instance;
            }
        }

        [SerializeField]
        private Item defaultItem;

        [SerializeField]
        private Item[] items;

        /// <summary>
        /// Built from items on the first GetItem call and never rebuilt, so later changes to items
        /// are not seen.
        /// </summary>
        private Dictionary<EffectShowType, Item> _dict;

        public Item GetItem(EffectShowType effectShowType, bool useDefaultIfNull = true)
        {
            if (_dict == null)
            {
                _dict = new Dictionary<EffectShowType, Item>();
                foreach (var item in items)
                {
                    EffectShowType instanceEffectShowType = item.effectShowType;
                    // Duplicate types are only reported in the editor. In every case the later
                    // entry overwrites the earlier one.
                    if (FeatureConfig.IsInEditor && _dict.ContainsKey(instanceEffectShowType))
                    {
                        DebugWrapper.LogError($"重复的配置，请检查配置：{instanceEffectShowType.ToString()}");
                    }

                    _dict[instanceEffectShowType] = item;
                }
            }

            if (_dict.TryGetValue(effectShowType, out Item config))
            {
                return config;
            }

            // A type missing from items returns defaultItem by default. It returns null when the
            // caller passes false, as the hub does.
            return useDefaultIfNull ? defaultItem : null;
        }

        [Serializable]
        public class Item
        {
            public EffectShowType effectShowType;

            [Header("互动的外观。飞特效的时候用到。")]
            public GameObject appearancePrefab;

            [Header("互动效果的动态预设，若预设不能动态生成，则需程序额外处理，此处留空")]
            [FormerlySerializedAs("effectPrefab")]
            public EffectShowBaseView dynamicEffectPrefab;
        }
    }
}
