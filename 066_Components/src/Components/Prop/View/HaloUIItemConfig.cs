/*
 * Maps halo data to the UI prefab that represents it in the halo list. An entry with an Appearance
 * is drawn through a PropAppearanceView. Otherwise the halo's UI type is looked up in the
 * configured list, with defaultItem as the fallback. The config also supplies the enabled and
 * disabled marker prefabs.
 */
using System;
using System.Collections.Generic;
using Nornerio.CoreData.StoredItem.Extends;
using UnityEngine;
using UnityEngine.Serialization;

namespace Components.Prop.View
{
    [Serializable]
    public class HaloUIItem
    {
        public Nornerio.CoreData.StoredItem.Extends.Halo.HaloUIType key;
        public GameObject value;
    }

    [CreateAssetMenu(menuName = "NORNERIO/HaloUIItemConfig")]
    public class HaloUIItemConfig : ScriptableObject
    {
        [SerializeField]
        private GameObject disabled;

        [SerializeField]
        private GameObject enabled;

        [SerializeField]
        private GameObject defaultItem;
        
        [SerializeField]
        protected List<HaloUIItem> cfg;

        /// <summary>
        /// A linear search that returns the first entry whose key matches. Later duplicates of a
        /// key are never reached.
        /// </summary>
        bool TryGetValue(Nornerio.CoreData.StoredItem.Extends.Halo.HaloUIType key, out GameObject value)
        {
            foreach (var item in cfg)
            {
                if (item.key == key)
                {
                    value = item.value;
                    return true;
                }
            }

            value = default;
            return false;
        }

        [SerializeField]
        private PropAppearanceView _propAppearanceViewPrefab;
       
        public Transform Instantiate(UserHaloItemSeed halo, Transform parent)
        {
            if (halo?.Appearance != null)
            {   
                var view = Instantiate(_propAppearanceViewPrefab, parent);
                view.Show(halo.Appearance,false);
                return view.transform;
            }
            
            // A null seed uses the default UI type for its lookup, and a type missing from the
            // list falls back to defaultItem.
            var haloType = halo?.HaloUiType ?? default;
            var item = Instantiate(TryGetValue(haloType, out var value) ? value : defaultItem, parent);
            return item.transform;
        }

        public GameObject GetEnabledMark(bool enableFlag)
        {
           return enableFlag ? enabled : disabled;
        }
    }
}
