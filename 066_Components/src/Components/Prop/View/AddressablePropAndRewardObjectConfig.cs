/*
 * ScriptableObject that maps appearance keys to Addressable references. Each TryGet hit wraps the
 * reference in a new provider. On its first Instantiate the provider loads the prefab, then clones
 * it, and it disposes its loader when its live clone count falls back to zero. Object and Shell
 * return null.
 */
using Components.Addressable;
using Components.Prop.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.AddressableAssets;
using ViewComponents.Runtime.Script.Ext;

namespace Components.Prop.View
{
    [CreateAssetMenu(menuName = "NORNERIO/Addressable/道具外观配置表")]
    public class AddressablePropAndRewardObjectConfig : AddressableAssetsConfig, IApprProviderSet
    {
        public bool Contains(string key) {
            return Dict.ContainsKey(key);
        }

        				public bool TryGet(string key, out IApprProvider provider) {
					provider = null;
					// A new provider is created on every successful lookup, so the loaded prefab
					// and clone count are not shared between separate TryGet calls.
					if (TryGetValue(key, out var assetReference))
					{
						provider = new AddressableApprProvider(key, assetReference);
					}

					return provider != null;
				}

        private class AddressableApprProvider : IApprProvider
        {
            public string Appr { get; }
            private readonly AssetReference _assetReference;
            private readonly AddressableAssetLoader<GameObject> _assetLoader;
            private PropAndRewardObject _object;     
            private int instanceCount;

            public AddressableApprProvider(string appr, AssetReference assetReference) {
                Appr = appr;
                _assetReference = assetReference;
                _assetLoader = new AddressableAssetLoader<GameObject>();
            }

            public PropAndRewardObject Object => null;

            public PropAndRewardObject Instantiate(Transform parent, bool worldPositionStays = false) {
                // The prefab is loaded synchronously on first use and reused for later clones from
                // this provider.
                if (_object == null) {
                    _object = _assetLoader.LoadAsset(_assetReference)
                        .GetComponent<PropAndRewardObject>();
                }
                var apro = UnityEngine.Object.Instantiate(_object, parent, worldPositionStays);
                instanceCount++;
                // Each destroyed clone lowers the count. For example, after two clones the loader
                // is disposed only when the second one is destroyed.
                apro.OnDestroyAsObservable().Subscribe(_ => {
                    if (--instanceCount == 0) {
                        _assetLoader.Dispose();
                    }
                });
                return apro;
            }

            public GameObject Shell => null;
        }
    }

}
