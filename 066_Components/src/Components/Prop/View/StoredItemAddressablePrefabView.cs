/*
 * Instantiates an Addressables prefab chosen by item id under its own transform, falling back to
 * the config default. It tracks two handles: the instantiate still being awaited and the one whose
 * instance is current. Each update releases the pending handle, awaits a new one, and throws away
 * results that arrive after this component is destroyed or after a newer request has taken the
 * pending slot. For a kept result it releases the old current handle and tracks the new one.
 * OnDestroy releases both handles, and optional flags remove the children found at first update
 * and sweep stray siblings.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nornerio.CoreData.StoredItem;
using Components.GamePropsStore.Scripts.View;
using ViewComponents.Async;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using ViewComponents.Runtime.Script.Ext;
using Nornerio.CoreData.StoredItem.Extends;
using UniRx;
using UniRx.Triggers;

namespace Components.Prop.View
{
    public class StoredItemAddressablePrefabView : StoredItemView
    {
        [SerializeField] private StoredItemAddressableAssetConfig config;
        [SerializeField] private bool destroyAllChildrenOnUpdate = false;
        /// <summary>
        /// Children found under this transform at the first update, captured once when
        /// destroyAllChildrenOnUpdate is set. They are destroyed after the first load that is kept.
        /// </summary>
        private List<GameObject> defaultChildren = new List<GameObject>();
        [SerializeField] private bool trackResLog = false;
        [SerializeField] private bool checkUntrackedInstance = false;

        /// <summary>
        /// Handle of the newest instantiate still being awaited, or null when none is pending.
        /// Comparing against it tells an awaited load whether it is still the latest.
        /// </summary>
        AsyncOperationHandle<GameObject>? loadingGameObjectOp;
        /// <summary>
        /// Handle whose instance is currently kept under this transform. It is released when a
        /// newer load is kept or when this component is destroyed.
        /// </summary>
        AsyncOperationHandle<GameObject>? loadedGameObjectOp;
        private bool _getDefaultChildren;

        void Log(string msg)
        {
        }

        /// <summary>
        /// This is async void, so callers cannot await it and overlapping calls are possible. The
        /// pending-handle comparison after the await is what settles which call wins.
        /// </summary>
        public override async void UpdateModel(UserSimpleItemSeed model)
        {
            if (config == null)
            {
                return;
            }
            
            GetDefaultChildren();

            AssetReference prefabAddr;
            if (model != null)
            {
                // An id missing from the config, or mapped to null, falls back to Default, just as
                // a null model does.
                config.TryGetValue(model.Id, out prefabAddr);
                if (prefabAddr == null)
                {
                    prefabAddr = config.Default;
                }
            }
            else
            {
                prefabAddr = config.Default;
            }

            // A null address or one with an empty AssetGUID means nothing to show: both handles
            // are released and nothing new is loaded.
            if (prefabAddr != null && !string.IsNullOrEmpty(prefabAddr.AssetGUID))
            {
                // Releasing and clearing the earlier pending handle makes that earlier call's
                // comparison fail when its await returns.
                ReleaseLoading();
                
                if (trackResLog)
                {
                    Log($"now loading theme {model?.Id}");
                }
                
                var loadGameObjectOp = prefabAddr.InstantiateAsync(transform, false);
                TrackLoading(loadGameObjectOp);
                var go = await loadGameObjectOp.Task;
                // Unity's overloaded equality makes this == null true once the component has been
                // destroyed during the await.
                if (this == null || go == null)
                {
                    // 异步操作回来后this对象不存在表示逻辑卸载，调用者可能已经重新new出目录和ID，当前实例应当销毁
                    // 对象已卸载或其它协程加载和创建了另一个实例，当前实例应当销毁
                    if (go != null)
                    {
                        DebugWrapper.LogError($"warn!!! previous loaded prefab may not destroyed!!! " + go.name);
                        App.uniReport.ReportStatisticsEvent($"Addressable,GameObjectNotDestroy,{go.name}");
                        // Outside release builds, a stray instance is only logged and reported.
                        // Only release builds destroy it and release the handles.
                        if (FeatureConfig.IsReleaseProduct())
                        {
                            go.SafeDestroy();
                            ReleaseAllAsyncOps();
                        }
                        return;
                    }
                    return;
                }

                // A newer request replaced this one while it was loading; its instance is not kept.
                if (loadingGameObjectOp == null || !loadingGameObjectOp.Value.Equals(loadGameObjectOp))
                {
                    go.SafeDestroy();
                    return;
                }

                if (trackResLog)
                {
                    Log($"loaded theme {model?.Id} with instance id {go.GetInstanceID()}");
                    go.OnDestroyAsObservable().Subscribe(_ =>
                    {
                        Log($"release theme {model?.Id} with instance id {go.GetInstanceID()}");
                    });
                }

                // The order matters. Clear the pending slot, release the previously kept handle,
                // then record the new one as kept.
                loadingGameObjectOp = null;
                ReleaseLoaded();
                TrackLoaded(loadGameObjectOp);

                if (destroyAllChildrenOnUpdate)
                {
                    // The list is cleared after destroying, so the default children are removed
                    // only once.
                    if (defaultChildren.Count > 0)
                    {
                        defaultChildren.ForEach(Destroy);
                        defaultChildren.Clear();
                    }
                }

                if (checkUntrackedInstance)
                {
                    CheckUntracked();
                }
            }
            else
            {
                ReleaseAllAsyncOps();
            }
            
            if (trackResLog)
            {
                Log((model != null ? model.Id : "null") + "PrefabAddr" + (prefabAddr != null ? prefabAddr.RuntimeKey : "null"));
            }
        }

        private void GetDefaultChildren()
        {
            // The flag is set before collecting, so later calls never add the loaded instances to
            // the default list.
            if (!_getDefaultChildren && destroyAllChildrenOnUpdate)
            {
                _getDefaultChildren = true;
                foreach (Transform child in transform)
                {
                    defaultChildren.Add(child.gameObject);
                }
            }
        }

        private void TrackLoading(AsyncOperationHandle<GameObject> handle)
        {
            loadingGameObjectOp = handle;
        }
        
        private void TrackLoaded(AsyncOperationHandle<GameObject> handle)
        {
            loadedGameObjectOp = handle;
        }

        /// <summary>
        /// Waits about 0.01 seconds and gives up if a load is pending. Otherwise it destroys every
        /// sibling of the kept instance under the same parent and reports their names. For example,
        /// a parent with the kept child plus A and B reports "Untrack:B,A," because it scans from
        /// the last child backwards. Any exception is reported rather than rethrown.
        /// </summary>
        private async void CheckUntracked()
        {
            try
            {
                // 逻辑卸载子实例时可能没有来得及销毁子实例
                await new WaitForSeconds(0.01f);
                if (loadingGameObjectOp != null)
                {
                    DebugWrapper.LogError($"[Addressable] is loading when check untracked");
                    App.uniReport.ReportStatisticsEvent($"Addressable,CheckUntrackedInstance,IsLoading");
                    return;
                }
                

                var loadedOp = loadedGameObjectOp?.Result;
                if (loadedOp != null && loadedOp.transform.parent != null)
                {
                    var cnt = loadedOp.transform.parent.childCount;
                    if (cnt > 1)
                    {
                        var details = $"Addressable,CheckUntrackedInstance,Track:{loadedOp.name},Untrack:";
                        for (var i = cnt - 1; i >= 0; i--)
                        {
                            var go = loadedOp.transform.parent.GetChild(i);
                            if (go.gameObject != loadedOp)
                            {
                                details += $"{go.name},";
                                go.gameObject.SafeDestroy();
                            }
                        }

                        App.uniReport.ReportStatisticsEvent(details);
                        DebugWrapper.LogError(details);
                    }
                }
            }
            catch (Exception ex)
            {
                App.uniReport.ReportStatisticsEvent($"Addressable,CheckUntrackedInstance,Error:{ex.Message}");
                DebugWrapper.LogError(ex);
            }
        }

        private void OnDestroy()
        {
            ReleaseAllAsyncOps();
        }

        private void ReleaseLoading()
        {
            if (trackResLog)
            {
                Log("release loading");
            }

            if (loadingGameObjectOp != null)
            {
                SafeRelease(loadingGameObjectOp.Value);
                loadingGameObjectOp = null;
            }
        }
        
        /// <summary>
        /// CallerMemberName fills in caller with the calling method's name for the log. Exceptions
        /// from Release are caught and reported so that they do not abort the update in progress.
        /// </summary>
        private void SafeRelease(AsyncOperationHandle<GameObject> h, [System.Runtime.CompilerServices.CallerMemberName] string caller = null)
        {
            try
            {
                Addressables.Release(h);
            }
            catch (Exception ex)
            {
                DebugWrapper.LogError($"[Addressable][{gameObject.GetInstanceID()}] {caller} failed: {ex.Message}");
                App.uniReport.ReportStatisticsEvent($"Addressable,ReleaseOperationHandleFail,{caller}");
            }
        }

        private void ReleaseLoaded()
        {
            if (trackResLog)
            {
                Log("release loaded");
            }

            if (loadedGameObjectOp != null)
            {
                SafeRelease(loadedGameObjectOp.Value);
                loadedGameObjectOp = null;
            }
        }

        private void ReleaseAllAsyncOps()
        {
            ReleaseLoading();
            ReleaseLoaded();
        }
    }
}
