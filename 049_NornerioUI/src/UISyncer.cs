/*
 * Executes fiber effects through an engine adapter: creates views from prefabs, applies data
 * through the per-type IUISyncer or a default one, and destroys views. Post-sync lays out depth:
 * each child sets its own z from safety radii and accumulates radius and transparent-3D z ranges
 * on its parent element. PreparePostSync must therefore reset a parent before its children
 * post-sync, and the parent's own post-sync runs after them. Under an element marked as root,
 * children with transparent 3D content get a shadow UI and are regrouped into separate canvases
 * under the root.
 */
using System;
using System.Collections.Generic;
using Nornerio.ClojureTool;
using Nornerio.UI.Unity;
using Debug = UnityEngine.Debug;
using Math = System.Math;

namespace Nornerio.UI
{
    public class UISyncer<T> : IUIEffectExecutor where T : IUIEntity
    {
        private readonly IEngineAdapter<T> _engineAdapter;
        private readonly Action<string> _logger;
        private readonly Action<string> _postSyncerLogger;

        private readonly Dictionary<string, IUISyncer> _syncers = new();
        private readonly IUISyncer _defaultSyncer;
        
        private readonly IPrefabProvider _prefabs;
        private readonly IUIEntity _rootCanvas;
        private readonly IUIEntity _canvasPrefab;
        private readonly IUIEntity _shadowUnityUIPrefab;
        
        public UISyncer(
            IEngineAdapter<T> engineAdapter,
            IEnumerable<IUISyncer> syncers,
            IPrefabProvider prefabs,
            IUIEntity rootCanvas,
            Action<string> logger = null,
            IUISyncer defaultSyncer = null)
        {
            _engineAdapter = engineAdapter;
            _logger = logger; 
            // Post-sync messages get a prefix; with no logger this stays null and the detailed
            // logging is skipped.
            _postSyncerLogger = logger != null ? s => logger("UISyncer, post sync, " + s): null;

            _rootCanvas = rootCanvas;
            
            foreach (var syncer in syncers)
            {
                // A later syncer with the same SupportType replaces an earlier one.
                _syncers[syncer.SupportType] = syncer;
            }
            _defaultSyncer = defaultSyncer;

            _prefabs = prefabs;
            // Both prefabs are read once here, so the provider must know these two types at
            // construction.
            _canvasPrefab = prefabs.GetPrefabInfo("canvas").Prefab;
            _shadowUnityUIPrefab = prefabs.GetPrefabInfo("shadow-ui").Prefab;
        }

        public object CreateStateNode( object stateNode, string type, object data, object parentStateNode )
        {
            _logger?.Invoke("UISyncer, Create " + type + ", "+ data);

            var prefabInfo = _prefabs.GetPrefabInfo(type);
            if (prefabInfo == null) throw new Exception("找不到" + type + "的预设配置");
            var parent = (UIElement) parentStateNode;
            
            // 如果没有指定 parentStateNode, 则挂到 _rootCanvas 上
            var parentView = parent?.View ?? _rootCanvas;

            // -1 is passed when no previous sibling view is known; otherwise the adapter places
            // the view using that sibling's index.
            var prompt = -1;
            if (stateNode is UIElement siblingPrev)
            {
                prompt = _engineAdapter.GetSiblingIndex((T)siblingPrev.View);
            }

            
            var view = _engineAdapter.Instantiate((T)prefabInfo.Prefab, (T)parentView, prompt);
            
            var ele = new UIElement
            {
                View = view,
                PrefabType = prefabInfo.PrefabType,
                SafetyRadiusSelf = prefabInfo.SafetyRadius,
            };

            // Creation ends with a full sync, so a new view already reflects its data.
            return InnerSyncStateNode(ele, type, data, parent);
        }

        public object SyncStateNode( object stateNode, string type, object data, object parentStateNode )
        {
            _logger?.Invoke("UISyncer, Sync " + type + ", "+ data);
            return InnerSyncStateNode( stateNode, type, data, parentStateNode );
        }

        private object InnerSyncStateNode(object stateNode, string type, object data, object parentStateNode)
        {
            var ele = (UIElement)stateNode;
            var view = ele.View;
            ele.HasLayoutGroupSelf = _engineAdapter.SyncLayout(data, (T)view);
            // IsRoot is false when the field is absent; children of a root element get shadow and
            // canvas handling in post-sync.
            ele.IsRoot = ClojureObjectConverter.Get(data, UIField.IsRoot).CastBool(false);
            // A type without its own syncer falls back to the default syncer, or to no sync when
            // none was given.
            if ( _syncers.TryGetValue( type, out var syncer ) ) syncer.Sync(data, view);
            else _defaultSyncer?.Sync(data, view);
            return stateNode;
        }

        public object PreparePostSync( object stateNode, string type, object data, object parentStateNode )
        {
            _logger?.Invoke("UISyncer, PreparePostSync " + type + ", " + data);
            ((UIElement) stateNode).ResetStateBeforePostSync();
            return stateNode;
        }

        public object PostSyncStateNode( object stateNode, string type, object data, object parentStateNode )
        {
            _logger?.Invoke("UISyncer, PostSync " + type + ", "+ data);
            var parent = (UIElement) parentStateNode;
            // Elements without a parent element get no z or shadow work, and their syncer's
            // PostSync is skipped too.
            if (parent == null) return stateNode;
            var ele = (UIElement) stateNode;
           
            
            var z = UpdateZ(parent, ele);
            UpdateTransparentInfoAtParent(ele, parent, z);
            
            // Root only hanlding canvas and shadows
            if ( parent.IsRoot )
            {
                UpdateShadowUI(ele);
                UpdateShadowCanvas(parent, ele);
            }

            if (_logger != null)
            {
                // Debug names are set only when logging is on.
                ele.SetDebugName( ClojureObjectConverter.Get( data, UIField.NameKeyword ).CastString() );
            }
            // Unlike Sync, PostSync has no default-syncer fallback.
            if ( _syncers.TryGetValue( type, out var syncer ) ) syncer.PostSync(data, ele.View);
            return stateNode;
        }

        /// <summary>
        /// Example at scale 1, parent without layout group whose earlier children's radii sum to 3,
        /// this element radiusSelf 2 and children radius 4: z = 2 + 3*2 = 8, and the parent's sum
        /// becomes 3 + 4 = 7. With a layout group, z is radiusSelf and the parent keeps only the
        /// largest radius.
        /// </summary>
        private float UpdateZ(UIElement parent, UIElement ele)
        {
            var scale = _engineAdapter.GetScale((T)ele.View);

            var radiusSelf = ele.SafetyRadiusSelf * scale;
            var radiusChildren = ele.SafetyRadiusChildren * scale;
            var radius = Math.Max(radiusSelf, radiusChildren);
            
            var zChild = radiusSelf;
            var siblingRadiusPrev = parent.SafetyRadiusChildren;
            if (!parent.HasLayoutGroupSelf)
            {
                zChild += siblingRadiusPrev * 2;
                parent.SafetyRadiusChildren += radius;
            }
            else if (radius > siblingRadiusPrev)
            {
                parent.SafetyRadiusChildren = radius;
            }

            _postSyncerLogger?.Invoke($"edit parent, RadiusChildren={siblingRadiusPrev}=>{parent.SafetyRadiusChildren}, \t{parent.View}");

            // The adapter receives the negated depth.
            _engineAdapter.SetZ((T)ele.View, -zChild);
            _postSyncerLogger?.Invoke($"set z={zChild}, \t{ele.View}");
            return zChild;
        }

        /// <summary>
        /// Only elements with transparent 3D content, their own or below, widen the parent's
        /// ranges: UI prefabs widen the UI minimum and maximum, Transparent3D prefabs lower the
        /// transparent minimum.
        /// </summary>
        private void UpdateTransparentInfoAtParent(UIElement ele, UIElement parent, float z)
        {
            if (!ele.HasTransparent3D) return;
            parent.HasTransparent3DChild = true;
            switch (ele.PrefabType)
            {
                case PrefabType.UI:
                    if (z < parent.ZMinUI)
                    {
                        parent.ZMinUI = z;
                        _postSyncerLogger?.Invoke($"edit parent, ZMinUI={z}, \t{parent.View}");
                    }
                    
                    if (z > parent.ZMaxUI)
                    {
                        parent.ZMaxUI = z;
                        _postSyncerLogger?.Invoke($"edit parent, ZMaxUI={z}, \t{parent.View}");
                    }
                    break;
                case PrefabType.Transparent3D:
                    if (z < parent.ZMinTransparent3D)
                    {
                        parent.ZMinTransparent3D = z;
                        _postSyncerLogger?.Invoke($"edit parent, ZMinTransparent3D={z}, \t{parent.View}");
                    }
                    break;
            }
        }

        private void UpdateShadowUI(UIElement ele)
        {
            if (!ele.HasTransparent3D) return;
            // Example: ZMinTransparent3D 10, ZMaxUI 12, ZMinUI 5 gives 2*10 - 12 - 1 = 7, not
            // below 5, so an existing shadow is hidden; with ZMaxUI 16 it is 3, so the shadow is
            // shown at z -3.
            var zShadow = 2 * ele.ZMinTransparent3D - ele.ZMaxUI - 1;
            if (zShadow < ele.ZMinUI)
            {
                if (ele.ShadowUnityUI == null)
                {
                    // The shadow view is created once and afterwards only toggled active.
                    ele.ShadowUnityUI = _engineAdapter.Instantiate( (T)_shadowUnityUIPrefab, (T)ele.View );
                }
                else
                {
                    _engineAdapter.SetActive( (T)ele.ShadowUnityUI, true );
                }
                _engineAdapter.SetZ((T)ele.ShadowUnityUI, -zShadow);
                _postSyncerLogger?.Invoke($"set z of shadow ui, {ele.ShadowUnityUI}, {zShadow}");
            }
            else if (ele.ShadowUnityUI != null)
            {
                _engineAdapter.SetActive( (T)ele.ShadowUnityUI, false );
            }
        }


        /// <summary>
        /// Chooses each root child's canvas by comparing with the previously handled sibling. A
        /// child with transparent 3D content, or one following such a child, gets a new canvas
        /// unless it already has one not shared with that sibling. A plain child after a plain
        /// sibling shares that sibling's canvas; otherwise it gets none.
        /// </summary>
        private void UpdateShadowCanvas(UIElement parent, UIElement ele)
        {

            var lastChild = parent.LastHandledChild;
            var shadowCanvas = ele.ShadowCanvas;
            IUIEntity newShadowCanvas = null;

            if (ele.HasTransparent3D || (lastChild != null && lastChild.HasTransparent3D))
            {
                newShadowCanvas = shadowCanvas == lastChild?.ShadowCanvas || shadowCanvas == null ? 
                    _engineAdapter.Instantiate( (T)_canvasPrefab, (T)parent.View) : shadowCanvas;
            }
            else
            {
                if (lastChild is { HasTransparent3D: false, ShadowCanvas: not null })
                {
                    newShadowCanvas = lastChild.ShadowCanvas;
                }
            }


            if (shadowCanvas != newShadowCanvas)
            {
                ele.ShadowCanvas = newShadowCanvas;
                if (newShadowCanvas != null) _engineAdapter.SetParent((T)ele.View, (T)newShadowCanvas);
                _logger?.Invoke($"UISyncer, ShadowCanvas changed {shadowCanvas} => {newShadowCanvas}");
                // The old canvas is destroyed once the move has left it empty.
                if (shadowCanvas != null && _engineAdapter.GetChildCount((T)shadowCanvas) == 0)
                {
                    _engineAdapter.Destroy((T)shadowCanvas);
                }
            }

            // Sibling post-sync order thus decides grouping; PreparePostSync clears this so each
            // pass starts fresh.
            parent.LastHandledChild = ele;
        }

        public void DestroyStateNode( object stateNode )
        {
            var ele = (UIElement) stateNode;
            _logger?.Invoke("UISyncer, Destroy " + ele.View);
            // When the view is the only and first child of its shadow canvas, the canvas is
            // destroyed instead of the view.
            if (ele.ShadowCanvas != null && _engineAdapter.GetChildCount((T)ele.ShadowCanvas) == 1 &&
                _engineAdapter.IsChildOf((T)ele.View, (T)ele.ShadowCanvas, 0))
            {
                _engineAdapter.Destroy((T)ele.ShadowCanvas);
            }
            else
            {
                _engineAdapter.Destroy((T)ele.View);
            }

        }
    }
}
