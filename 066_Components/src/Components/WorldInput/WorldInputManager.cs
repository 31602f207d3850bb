/*
 * Routes each frame's pointer input in the 3D scene to click, drag and hover listeners registered
 * per layer. RenderContext is the default drag handler and the constructor's callback is the
 * default click handler. UpdateLoop updates selectStatus, then handles click and drag, then hover,
 * so both read this frame's phase. A press raycasts and offers hits, nearest first, to drag
 * listeners and then to RenderContext. A held pointer feeds active drags. A release stops drags
 * and, if none reports a finished drag, sends a click to the nearest hit. Init must run before
 * UpdateLoop, because selectStatus is null until then.
 */
using Components.Cam;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using AppIntegrated;
using RenderContext = AppIntegrated.RenderContext;

namespace Components.WorldInput
{
    public class WorldInputManager
    {
        private const float MaxDistance = 1000f;
        /// <summary>
        /// Fallback for a release that no click listener claimed. Returning true stops the search
        /// at that hit.
        /// </summary>
        private readonly Func<RaycastHit, bool> _onClick;

        public ISelectStatus selectStatus { get; private set; }
        
        private Camera _cam => CameraManager.ActiveCamera;
        /// <summary>
        /// Reused result buffer, overwritten by each multi-hit CheckHit and valid only up to the
        /// count that call returns.
        /// </summary>
        private RaycastHit[] _hits = new RaycastHit[] { };

        private readonly Dictionary<int, List<IClickListener>> _clickListeners =
            new Dictionary<int, List<IClickListener>>();

        /// <summary>
        /// The preset layers plus every layer holding a click listener. It is recomputed only when
        /// a layer gains its first listener or loses its last one.
        /// </summary>
        private int _clickLayerMask = PresetClickLayers;

        private static readonly int PresetClickLayers = LayerMask.GetMask("Default", "Characters", "Cards", "Table",
            "Chip", "Room", "3DUI");

        private readonly Dictionary<int, List<IDragListener>> _dragListeners =
            new Dictionary<int, List<IDragListener>>();

        /// <summary>
        /// Drag started by the RenderContext default path, kept from the press until the release
        /// that stops it.
        /// </summary>
        private RenderContext.Drag _dragging;
        /// <summary>
        /// Mask for the press raycast, built like the click mask but from the drag listener layers.
        /// </summary>
        private int _dragLayerMask = PresetClickLayers;


        public WorldInputManager(Func<RaycastHit, bool> onClick)
        {
            _onClick = onClick;
            // No listeners exist yet, so this equals the preset mask.
            _clickLayerMask = GetLayerMask(PresetClickLayers, _clickListeners.Keys);
        }

        public void Init()
        {
            selectStatus = SelectStatus.Create();
        }

        private void UpdateHover()
        {
            //queryHoverMarks
            var sceenSelectPos = selectStatus.GetSelectPosition();
            // On frames where HoverTestValid is false, hover listeners receive no call.
            if (!selectStatus.HoverTestValid())
            {
                return;
            }
            RaycastHit selectInfo;
            IHoverListener curListener = null;
            // The mask is built from registered hover layer names. With none registered it is 0,
            // the ray hits nothing, and every listener receives null.
            if (CheckHit(sceenSelectPos, _cam, LayerMask.GetMask(hoverListeners.Keys.ToArray()), out selectInfo))
            {
                curListener = FindHoveredObject(selectInfo);
            }


            // Every hover listener receives the same hovered listener, or null.
            foreach (var kv in hoverListeners)
            {
                foreach (var listener in kv.Value)
                {
                    listener.OnHover(curListener);
                }
            }
        }

        private IHoverListener FindHoveredObject(RaycastHit hit)
        {
            // Only the collider's own GameObject is searched, not its parents.
            return hit.collider.gameObject.GetComponent<IHoverListener>();
        }


        /// <summary>
        /// Pressing sets haveClicked, which drives drag start below. Releasing sets haveDraged,
        /// which drives click dispatch.
        /// </summary>
        private void UpdateClickAndDrag()
        {
            //防误点
            var haveClicked = false;
            var haveDraged = false;

            var mousePos = selectStatus.GetSelectPosition();
            // On mobile, positions outside the screen are ignored for the whole frame.
            if (FeatureConfig.IsMobile)
            {
                if ((mousePos.x < 0 || mousePos.x > Screen.width || mousePos.y < 0 || mousePos.y > Screen.height))
                    return;
            }

            var phase = selectStatus.GetSelectPhase();

            switch (phase)
            {
                case SelectPhase.Begin:
                    haveClicked = true;
                    break;
                case SelectPhase.Selecting:
                    bool isOverUI = selectStatus.IsSelectOverUI();
                    // The arrays are copied so that callbacks may register or unregister listeners
                    // without breaking the loops.
                    foreach (var kv in _dragListeners.ToArray())
                    {
                        foreach (var listener in kv.Value.ToArray())
                        {
                            if (listener.IsDragging)
                            {
                                // A listener with a dragging mask is called only on frames when
                                // the ray hits that mask. One without a mask gets a default hit.
                                if (listener.LayerMaskOnDragging != default)
                                {
                                    if (CheckHit(mousePos, _cam, listener.LayerMaskOnDragging, out var info))
                                    {
                                        listener.DoDragging(mousePos, info, isOverUI);
                                    }
                                }
                                else
                                {
                                    listener.DoDragging(mousePos, default, isOverUI);
                                }
                            }
                        }
                    }

                    if (_dragging != null)
                    {
                        RenderContext.OnDragging(_dragging, mousePos);
                    }

                    break;
                case SelectPhase.End:
                    haveDraged = true;
                    // haveDraged starts true. Any dragging listener whose StopDrag returns true,
                    // or a true result from RenderContext.OnStopDrag, clears it. For example, a
                    // DragLineHitListener released before its first step returns false, so the
                    // release still becomes a click.
                    foreach (var listener in _dragListeners.SelectMany(kv => kv.Value).Where(listener => listener.IsDragging).ToArray())
                    {
                        haveDraged &= !listener.StopDrag(mousePos);
                    }

                    if (_dragging != null)
                    {
                        haveDraged &= !RenderContext.OnStopDrag(_dragging, mousePos);
                        _dragging = null;
                    }
                    break;
                default:
                    return;
            }

            if (!haveClicked && !haveDraged)
            {
                return;
            }

            if (_cam == null || _cam.enabled == false)
            {
                return;
            }

            bool isSelectOverUI = selectStatus.IsSelectOverUI();
            bool isSelectOverUiOnBegin = selectStatus.IsSelectOverUIonSelectBegin();
            if (haveClicked)
            {
                // Drag candidates are tried hit by hit, nearest first: first the listeners on the
                // hit's layer in registration order, then RenderContext. The first to accept ends
                // the search; otherwise the next farther hit is tried.
                var hitCount = CheckHit(mousePos, _cam, _dragLayerMask);
                if (hitCount > 1) //多个结果进行排序,返回最近的
                    Array.Sort(_hits, 0, hitCount, RaycastHitComparer.Instance);

                bool isHit = false;

                for (var i = 0; i < hitCount; i++)
                {
                    var info = _hits[i];
                    var otherLayer = info.collider.gameObject.layer;
                    if (_dragListeners.TryGetValue(otherLayer, out var listeners))
                    {
                        foreach (var listener in listeners)
                        {
                            // An exception is logged and counts as not starting a drag.
                            try
                            {
                                isHit = listener.StartDrag(mousePos, _cam, info, isSelectOverUI);
                            }
                            catch (Exception e)
                            {
                                DebugWrapper.LogException(e);
                            }

                            if (isHit) //命中目标,无需判断之后的
                            break;
                        }
                    }

                    if (!isHit)
                    {
                        //走默认方法
                        var dragging = RenderContext.OnStartDrag(info, mousePos);
                        if (dragging != null)
                        {
                            _dragging = dragging;
                            break;
                        }
                    }

                    if (isHit)
                        break;
                }
            }

            if (haveDraged)
            {
                // Clicks use the click mask and the same nearest-first order. The first listener
                // returning true on a hit's layer claims the click.
                var hitCount = CheckHit(mousePos, _cam, _clickLayerMask);
                if (hitCount > 1) //多个结果进行排序,返回最近的
                    Array.Sort(_hits, 0, hitCount, RaycastHitComparer.Instance);
                bool isHit = false;
                IClickListener hitListener = null;
                for (var i = 0; i < hitCount; i++)
                {
                    var info = _hits[i];
                    if (info.collider == null)
                        continue;
                    var otherLayer = info.collider.gameObject.layer;

                    // A press that began or ends over UI sets this flag. Listeners are told about
                    // it, and the fallback callback is skipped.
                    bool uiListenerEnabled = isSelectOverUI || isSelectOverUiOnBegin;

                    if (_clickListeners.TryGetValue(otherLayer, out var listeners))
                    {
                        //捕获第一个命中目标
                        foreach (var listener in listeners.ToArray())
                        {
                            try
                            {
                                isHit = listener.OnClick(true, info, uiListenerEnabled);
                            }
                            catch (Exception e)
                            {
                                DebugWrapper.LogException(e);
                            }

                            if (isHit)
                            {
                                hitListener = listener;
                                break;
                            }
                        }
                    }

                    if (!isHit && !uiListenerEnabled)
                        isHit = _onClick?.Invoke(info) ?? false;
                    if (isHit)
                    {
                        break;
                    }
                }

                //释放其余的click
                foreach (var listener in _clickListeners.Values.SelectMany(list => list).Where(l => l != hitListener).ToArray())
                {
                    listener.OnClick(false, default, isSelectOverUI);
                }
            }
        }

        /// <summary>
        /// Sorts hits by ascending distance, since RaycastAll returns them in no set order.
        /// </summary>
        private class RaycastHitComparer : IComparer<RaycastHit>
        {
            public int Compare(RaycastHit x, RaycastHit y)
            {
                return x.distance.CompareTo(y.distance);
            }

            public static readonly RaycastHitComparer Instance = new RaycastHitComparer();
        }

        private int CheckHit(Vector3 screenPos, Camera cam, int layerMask)
        {
            _hits = Physics.RaycastAll(cam.ScreenPointToRay(screenPos), MaxDistance, layerMask);
            return _hits.Length;
        }

        private bool CheckHit(Vector3 screenPos, Camera cam, int layerMask, out RaycastHit hit)
        {
            return Physics.Raycast(cam.ScreenPointToRay(screenPos), out hit, MaxDistance, layerMask);
        }

        private int GetLayerMask(int presets, IEnumerable<int> add)
        {
            // For example, listeners on layers 8 and 12 give presets | 256 | 4096.
            return add.Aggregate(presets, (a, dynamicLayer) => a | (1 << dynamicLayer));
        }

        public void RegisterLayer(string layerName, object listener)
        {
            // Click and drag buckets are keyed by layer index, and hover by layer name. An object
            // implementing several interfaces joins each matching bucket, and registering it twice
            // adds it twice.
            int layer = LayerMask.NameToLayer(layerName);
            if (listener is IClickListener click)
            {
                if (!_clickListeners.TryGetValue(layer, out var clickListeners))
                {
                    clickListeners = new List<IClickListener>();
                    _clickListeners[layer] = clickListeners;
                    _clickLayerMask = GetLayerMask(PresetClickLayers, _clickListeners.Keys);
                }

                clickListeners.Add(click);
            }

            if (listener is IDragListener)
            {
                if (!_dragListeners.TryGetValue(layer, out var dragListeners))
                {
                    dragListeners = new List<IDragListener>();
                    _dragListeners[layer] = dragListeners;
                    _dragLayerMask = GetLayerMask(PresetClickLayers, _dragListeners.Keys);
                }

                dragListeners.Add(listener as IDragListener);
            }

            if (listener is IHoverListener)
            {
                hoverListeners.Add(layerName, listener as IHoverListener);
            }
        }

        public void UnregisterLayer(string layerName, object listener)
        {
            // Removes one occurrence. An emptied bucket is dropped and its layer leaves the mask,
            // so that layer is no longer raycast unless it is a preset.
            int layer = LayerMask.NameToLayer(layerName);
            if (listener is IClickListener click &&
                _clickListeners.TryGetValue(layer, out var clickListeners))
            {
                clickListeners.Remove(click);
                if (clickListeners.Count == 0)
                {
                    _clickListeners.Remove(layer);
                    _clickLayerMask = GetLayerMask(PresetClickLayers, _clickListeners.Keys);
                }
            }

            if (listener is IDragListener drag && _dragListeners.TryGetValue(layer, out var dragListeners))
            {
                dragListeners.Remove(drag);
                if (dragListeners.Count == 0)
                {
                    _dragListeners.Remove(layer);
                    _dragLayerMask = GetLayerMask(PresetClickLayers, _dragListeners.Keys);
                }
            }

            if (listener is IHoverListener)
            {
                hoverListeners.Remove(layerName, listener as IHoverListener);
            }
        }

        /// <summary>
        /// Hover listeners by layer name. The names also build the hover raycast mask.
        /// </summary>
        MultiHashMap<string, IHoverListener> hoverListeners = new MultiHashMap<string, IHoverListener>();

        public void UpdateLoop()
        {
            // Without an enabled camera the frame is skipped entirely, including the status update
            // and the Escape check.
            if (_cam == null || _cam.enabled == false)
            {
                return;
            }

            selectStatus.UpdateStatus();
            UpdateClickAndDrag();
            UpdateHover();

            //其他等级暂不考虑， 仅按ESC
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                App.Topics.Publish(new PressKeyTopic() {KeyCode = KeyCode.Escape});
            }
        }
    }
}
