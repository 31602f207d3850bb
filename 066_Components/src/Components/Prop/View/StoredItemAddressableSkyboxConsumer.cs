/*
 * Loads a Material from an Addressable reference, sets it as the scene skybox and refreshes
 * environment lighting. A load exception is logged and a null material is ignored; either way the
 * current skybox stays.
 */
using Components.Addressable;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Rendering;

namespace Components.Prop.View
{
    /// <summary>
    /// 直存物体对应的天空盒视图消费者
    /// </summary>
    public class StoredItemAddressableSkyboxConsumer : MonoBehaviour, IStoredItemAddressableAssetConsumer
    {
        AddressableAssetLoader<Material> _assetLoader = new AddressableAssetLoader<Material>();

        public void ConsumeAsset(AssetReference assetReference) {
            Material skybox = null;
            try {
                skybox = _assetLoader.LoadAsset(assetReference);
                if (skybox == null) {
                    return;
                }
            } catch (System.Exception e) {
                DebugWrapper.LogExceptionWithExtraMessage(e, "#StoredItemAddressableSkyboxConsumer# 加载资源失败！");
                return;
            }
            
            RenderSettings.skybox = skybox;
            // Refreshes ambient lighting and reflections so they match the new skybox.
            DynamicGI.UpdateEnvironment();
        }

        void OnDestroy() {
            // Releases the loader together with this component; the field is set to null
            // afterwards.
            _assetLoader?.Dispose();
            _assetLoader = null;
        }
    }
}
