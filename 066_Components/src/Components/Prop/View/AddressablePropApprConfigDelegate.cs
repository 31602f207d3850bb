/*
 * Forwards appearance lookups to another IApprProviderSet, which it loads from the configAsset
 * Addressable on first access and keeps afterwards.
 */
using Components.Addressable;
using Components.Prop;
using Components.Prop.View;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.AddressableAssets;
using ViewComponents.Runtime.Script.Ext;

namespace Components.Prop.View
{
    public class AddressablePropApprConfigDelegate : MonoBehaviour, IApprProviderSet
    {
        private AddressableAssetLoader<Object> _assetLoader = new AddressableAssetLoader<Object>();
        
        
        
        [SerializeField]
        private AssetReference configAsset;
		[SerializeField]
		private bool assetNullable;
        
        private bool _loaded;
        private IApprProviderSet addressableApprConfig;

        /// <summary>
        /// If loading fails and assetNullable is false, the exception is logged and _loaded stays
        /// false, so every later access retries. If assetNullable is true, the failure is final and
        /// the config stays null.
        /// </summary>
        private IApprProviderSet ApprConfig {
            get {
                if (!_loaded) {
                    try {
                        addressableApprConfig = _assetLoader.LoadAsset(configAsset).ParseComponent<IApprProviderSet>();
                        _loaded = true;
                    } catch (System.Exception e){
                        if (!assetNullable) {
                            DebugWrapper.LogException(e);
                        } else {
                            _loaded = true;
                        }
                    }
                }
                return addressableApprConfig;
            }
        }

        
        public bool Contains(string key) {
            // With no loaded config, Contains returns false.
            return ApprConfig?.Contains(key) ?? false;
        }

        public bool TryGet(string key, out IApprProvider provider) {
            provider = null;
            // provider stays null and the result is false whenever no config is loaded.
            return ApprConfig?.TryGet(key, out provider) ?? false;
        }
    }

}
