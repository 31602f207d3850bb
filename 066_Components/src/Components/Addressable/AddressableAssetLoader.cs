/*
 * Loads one Addressables asset at a time and holds its handle until the next load or Dispose,
 * which releases it. Each load first disposes the previous inner Loader, so at most one handle is
 * held per instance. A load still in progress when its Loader is disposed completes with default.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace Components.Addressable
{
    /// <summary>
    /// 加载单个的时候，出现错误可以直接抛出异常
    /// 也可以方便知道是哪一个加载出现了错误
    ///
    /// 加载组的时候，一个失败影响全部。
    /// </summary>
    public class AddressableAssetLoader<T> : IDisposable where T : UnityEngine.Object
    {
        Loader _loader;

        public Task<T> LoadAssetAsync(AssetReference assetReference)
        {
            // The previous handle is released before the new load starts, so an asset returned by
            // an earlier call is no longer held by this loader.
            _loader?.Dispose();
            _loader = new Loader();
            return _loader.LoadAssetAsync(assetReference);
        }

        public T LoadAsset(AssetReference assetReference)
        {
            _loader?.Dispose();
            _loader = new Loader();
            return _loader.LoadAsset(assetReference);
        }

        public void Dispose()
        {
            _loader?.Dispose();
            _loader = null;
        }

        class Loader : IDisposable
        {
            /// <summary>
            /// Handle for this Loader's single load; Dispose releases it.
            /// </summary>
            AsyncOperationHandle<T> loadOp;

            private const string debugKey = "";
            private bool _disposed;

            public async Task<T> LoadAssetAsync(AssetReference assetReference)
            {
                if (_disposed)
                {
                    throw new ObjectDisposedException("AddressableAssetLoader 实例已Dispose，请勿继续调用！");
                }

                loadOp = Addressables.LoadAssetAsync<T>(assetReference.RuntimeKey);

                var asset = await loadOp.Task;

                // If Dispose ran during the await, the handle has already been released, so
                // default is returned instead of the asset.
                if (_disposed)
                {
                    return default;
                }

                if (asset == null)
                {
                    DebugWrapper.LogError($"#AddressableAssetLoader# Loader finish, but asset was null: ");
                }

                return asset;
            }

            public T LoadAsset(AssetReference assetReference)
            {
                if (_disposed)
                {
                    throw new ObjectDisposedException("AddressableAssetLoader 实例已Dispose，请勿继续调用！");
                }

                loadOp = Addressables.LoadAssetAsync<T>(assetReference.RuntimeKey);

                // WaitForCompletion blocks the calling thread until the load finishes.
                var asset = loadOp.WaitForCompletion();
                if (asset == null)
                {
                    DebugWrapper.LogError($"#AddressableAssetLoader# Loader finish, but asset was null: ");
                }

                return asset;
            }

            private void ReleaseAllAsyncOps()
            {
                Addressables.Release<T>(loadOp);
            }

            public void Dispose()
            {
                // Releases the handle and then marks the Loader, so any later load on it throws
                // ObjectDisposedException.
                ReleaseAllAsyncOps();
                _disposed = true;
            }
        }
    }
}
