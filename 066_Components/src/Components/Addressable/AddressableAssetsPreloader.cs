/*
 * At start, if preloading is enabled, it walks every asset reference from the configured provider.
 * References not yet loaded are loaded one after another as the chosen asset type. OnValidate
 * keeps the field set only to objects that yield an IAddressableAssetsProvider.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using ViewComponents.Runtime.Script.Ext;
using System;
using Components.Extend;

namespace Components.Addressable
{

    public class AddressableAssetsPreloader : MonoBehaviour
    {
        enum AssetsType
        {
            GameObject,
            Material,
            Texture
        }

        /// <summary>
        /// A plain Object field, so the inspector accepts any object; OnValidate enforces the
        /// interface.
        /// </summary>
        [SerializeField, Tooltip("IAddressableAssetsProvider"),] private UnityEngine.Object preloadAssets;
        [SerializeField] private AssetsType assetType;

        private void Start()
        {
            if (FeatureConfig.CanPreloadRes)
            {
                // The preload task is not awaited, so Start returns at once.
                PreloadAssetsAsync().Ignore("Start");
            }
        }

        private void OnValidate()
        {
            if (preloadAssets != null)
            {
                if (preloadAssets.ParseComponent<IAddressableAssetsProvider>() == null)
                {
                    preloadAssets = null;
                    DebugWrapper.LogError("invalid config, only accept Component implemented interface IAddressableAssetsProvider");
                }
            }
        }

        private async Task PreloadAssetsAsync()
        {
            foreach (var item in preloadAssets.ParseComponent<IAddressableAssetsProvider>().Assets())
            {
                // IsValid is false when the reference has no live load handle, so references
                // already loaded are skipped.
                if (!item.IsValid())
                {
                    switch (assetType)
                    {
                        case AssetsType.GameObject :
                            // Each load is awaited before the next begins. The handles are never
                            // released here, so the assets stay loaded.
                            await item.LoadAssetAsync<GameObject>().Task;
                            break;
                        case AssetsType.Material :
                            await item.LoadAssetAsync<Material>().Task;
                            break;
                        case AssetsType.Texture :
                            await item.LoadAssetAsync<Texture>().Task;
                            break;
                    }
                }
            }
        }
    }
}
