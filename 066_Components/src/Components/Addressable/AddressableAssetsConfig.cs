/*
 * An editor-created asset that maps string keys to asset references, plus a default reference, and
 * serves them through IAddressableAssetsProvider. The lookup dictionary is built from the
 * serialized list on first use and reused after that.
 */
using UnityEngine.AddressableAssets;
using System.Collections.Generic;
using UnityEngine;

namespace Components.Addressable
{
    [CreateAssetMenu(menuName = "NORNERIO/Addressable资源配置表")]
    public class AddressableAssetsConfig : ScriptableObject, IAddressableAssetsProvider
    {
        [System.Serializable]
        public class KeyValueConfig
        {
            public string Key;
            public AssetReference Value;
        }

        [SerializeField] private AssetReference defaultValue;

        [SerializeField] private List<KeyValueConfig> cfgs;

        protected Dictionary<string, AssetReference> dict;

        protected Dictionary<string, AssetReference> Dict
        {
            get
            {
                if (dict == null)
                {
                    dict = new Dictionary<string, AssetReference>();
                    // Built only once, so later changes to cfgs are not reflected; a repeated key
                    // makes Dictionary.Add throw.
                    foreach (var item in cfgs)
                    {
                        dict.Add(item.Key, item.Value);
                    }
                }

                return dict;
            }
        }
        
        public AssetReference Default => defaultValue;

        public bool TryGetValue(string key, out AssetReference value)
        {
            return Dict.TryGetValue(key, out value);
        }

        public Dictionary<string, AssetReference> GetAll()
        {
            // Returns the cached dictionary itself, so any change a caller makes affects later
            // lookups.
            return Dict;
        }

        public IEnumerable<AssetReference> Assets()
        {
            return Dict.Values;
        }
    }
}
