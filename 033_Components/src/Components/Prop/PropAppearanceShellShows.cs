/*
 * Looks up display prefabs for property show tags. GetPrefab returns the prefab of the first entry
 * with the tag, or null when no entry has it.
 */
using Nornerio.Bamboo;
using Nornerio.CoreData.Prop;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Components.Prop
{
    [Serializable]
    public class PropAppearanceShellShow
    {
        [Header("标签")]
        public PropertyShowTag showTagsType;
        [Header("对应的预制体")]
        public GameObject prefab;
    }
    [CreateAssetMenu(menuName = "NORNERIO/道具及奖励-特性外观特效配置", fileName = nameof(PropAppearanceShellShows))]
    public class PropAppearanceShellShows : ScriptableObject
    {
        public PropAppearanceShellShow[] shellShows;

        public GameObject GetPrefab(PropertyShowTag showTag)
        {
            return shellShows.FirstOrDefault(s => s.showTagsType == showTag)?.prefab;
        }

        public GameObject[] GetPrefabs(PropertyShowTag[] showTags)
        {
            // The result keeps one slot per input tag in input order, with null where no prefab
            // matches; a null tag array gives an empty array.
            var prefabs = new List<GameObject>();
            showTags?.ForEach(s =>
            {
                prefabs.Add(GetPrefab(s));
            });
            return prefabs.ToArray();
        }
    }

}
