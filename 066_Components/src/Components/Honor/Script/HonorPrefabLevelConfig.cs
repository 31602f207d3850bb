/*
 * Asset that picks and instantiates the visual for an honor item. An item with Appearance data
 * gets a PropAppearanceView; otherwise a prefab is chosen by matching AppearanceLevel against
 * ordered level ranges. Get returns the prefab of the first range containing the level, and
 * GetOrDefault falls back to defaultPrefab.
 */
using System;
using System.Collections.Generic;
using Nornerio.CoreData.StoredItem.Extends;
using UnityEngine;

namespace Components.Honor.Script
{
    public class HonorPrefabLevelConfig : ScriptableObject
    {
        [SerializeField]
        private GameObject defaultPrefab;
        
        [SerializeField]
        private List<LevelConfig> levelConfigs;
        
        [SerializeField]
        private Components.Prop.View.PropAppearanceView _propAppearanceViewPrefab;

        [Serializable]
        private class LevelConfig
        {
            public ViewComponents.Data.IntRange levelRange;
            public GameObject prefab;
        }
        
        /// <summary>
        /// Appearance takes precedence over the level. When no range matches, nothing is
        /// instantiated, unlike GetOrDefault. The level prefab's copy is activated after
        /// instantiation, so the prefab may be stored inactive.
        /// </summary>
        public void Instantiate(UserHonorItemSeed honorItemSeed, Transform parent)
        {
            if (honorItemSeed.Appearance != null)
            {
                Instantiate(_propAppearanceViewPrefab, parent).Show(honorItemSeed.Appearance);
                return;
            }
            // 旧的枚举方式
            var config = Get(honorItemSeed.AppearanceLevel);
            if (config != null)
            {
                Instantiate(config, parent).SetActive(true);    
            }
        }
        
        /// <summary>
        /// Ranges include both ends and are checked in list order, so overlapping ranges resolve to
        /// the earlier entry. For example, with ranges 1–5 then 5–9, level 5 gets the first prefab.
        /// </summary>
        public GameObject Get(long level)
        {
            foreach (var config in levelConfigs)
            {
                if (level >= config.levelRange.Min && level <= config.levelRange.Max)
                {
                    return config.prefab;
                }
            }

            return null;
        }

        public GameObject GetOrDefault(long level)
        {
            var config = Get(level);

            // Unity's bool conversion also treats a destroyed object as missing.
            return config ? config : defaultPrefab;
        }
    }
}
