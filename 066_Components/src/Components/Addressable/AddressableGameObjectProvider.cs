/*
 * Supplies a Unity object from an Addressables reference. It loads the object synchronously on
 * first access and caches it, and OnDestroy releases the load.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using ViewComponents.Runtime.Script.Ext;

namespace Components.Addressable
{
    public class AddressableGameObjectProvider : MonoBehaviour, IUnityObjectProvider
    {
        [SerializeField] private AssetReference _assetReference;
        private Object _asset;
        private AddressableAssetLoader<Object> _assetLoader = new AddressableAssetLoader<Object>();

        public Object Object
        {
            get
            {
                // Under Unity's equality rules a destroyed object compares equal to null, which
                // also triggers a reload.
                if (_asset == null)
                {
                    return _asset = _assetLoader.LoadAsset(_assetReference);
                }
                return _asset;
            }
        }

        public void OnDestroy()
        {
            _assetLoader?.Dispose();
        }
    }
}
