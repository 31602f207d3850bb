/*
 * Gathers loaders and instantiated objects so that one Dispose releases every asset loaded through
 * the group and destroys the tracked instances. Each load gets its own AddressableAssetLoader, so
 * loading several assets keeps all of them held at once.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace Components.Addressable
{
    public class AddressableAssetLoaderGroup : IDisposable
    {
        public Task<T> LoadAssetAsync<T>(AssetReference assetReference) where T : UnityEngine.Object
        {
            var addressableAssetLoader = new AddressableAssetLoader<T>();
            _loaders.Add(addressableAssetLoader);
            return addressableAssetLoader.LoadAssetAsync(assetReference);
        }
        public T LoadAsset<T>(AssetReference assetReference) where T : UnityEngine.Object
        {
            var addressableAssetLoader = new AddressableAssetLoader<T>();
            _loaders.Add(addressableAssetLoader);
            return addressableAssetLoader.LoadAsset(assetReference);
        }

        public T Instantiate<T>(AssetReference assetReference, bool trackDestroy = true) where T : UnityEngine.Object
        {
            // Loads synchronously and then instantiates a copy; if the asset is null it logs and
            // returns default.
            var asset = LoadAsset<T>(assetReference);
            if (asset == null)
            {
                DebugWrapper.LogError($"#AddressableAssetLoaderGroup# load asset error!");
                return default;
            }

            var instance = UnityEngine.Object.Instantiate<T>(asset);
            // Dispose destroys only tracked instances; pass false to keep the instance alive after
            // the group is disposed.
            if (trackDestroy)
            {
                _instances.Add(instance);
            }

            return instance;
        }
        
        public void Dispose()
        {
            // Loaders are released before the tracked instances are destroyed.
            _loaders.ForEach(i => i.Dispose());
            _loaders.Clear();

            _instances.ForEach(UnityEngine.Object.Destroy);
            _instances.Clear();
        }
        
        private List<IDisposable> _loaders = new List<IDisposable>();
        private List<UnityEngine.Object> _instances = new List<UnityEngine.Object>();
    }
}
