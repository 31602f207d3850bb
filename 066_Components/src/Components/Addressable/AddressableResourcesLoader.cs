/*
 * Loads assets by address synchronously and records a release action for each load, so Dispose
 * runs them for every load made through this instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UniRx;

namespace Components.Addressable
{
    public class AddressableResourcesLoader : IDisposable
    {
        private List<IDisposable> loadAssetOps = new List<IDisposable>();

        public T Load<T>(string resPath) where T : UnityEngine.Object
        {
            var op = Addressables.LoadAssetAsync<T>(resPath);

            loadAssetOps.Add(
            Disposable.Create(() =>
            {
                Addressables.ReleaseInstance(op);
            })
            );

            // The release action is recorded before the wait, so Dispose handles this load even if
            // it fails.
            return op.WaitForCompletion();
        }

        public void Dispose()
        {
            loadAssetOps.ForEach((x) => x.Dispose());
            loadAssetOps.Clear();
        }
    }
}
