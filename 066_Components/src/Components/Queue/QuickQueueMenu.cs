/*
 * Stacks child QuickQueueLayers under a top padding and decides whether any machine is available.
 * It shows the menu in play mode only when a machine is available and the menu is expanded.
 * Availability listeners hear the result after every layout pass. The menu also holds one static
 * active machine shared by all menus: while it is set, only that machine can lock or unlock the
 * other layers.
 */
using System;
using System.Collections.Generic;
using Common;
using Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Components.Queue
{
    [ExecuteInEditMode]
    public class QuickQueueMenu : UIBehaviour
    {
        public float topPadding = 205;

        /// <summary>
        /// Static, so one locking machine is shared across every menu instance.
        /// </summary>
        private static QueueMachineView _activeQueueMachine;

        private bool _isAnyMachineAvailable;

        /// <summary>
        /// Starts dirty so that the first Update lays out the layers.
        /// </summary>
        private bool _isLayoutDirty = true;

        /// <summary>
        /// Re-entrancy guard. Reading a layer's contentHeight can lay that layer out, and the layer
        /// then calls SetLayoutDirty(true) on this menu.
        /// </summary>
        private bool _isLayingOut;

        private Action<bool> _onAvailabilityChanged;
        private bool _isExpanded;

        public static QueueMachineView ActiveQueueMachine
        {
            get => _activeQueueMachine;
            private set => _activeQueueMachine = value;
        }

        public bool isAnyMachineAvailable
        {
            get => _isAnyMachineAvailable;
            // LayoutLayers assigns this on every pass, so visibility updates and listeners run
            // after every layout, not only when the value changes.
            private set
            {
                _isAnyMachineAvailable = value;
                Log("isAnyMachineAvailable updated ({0})", _isAnyMachineAvailable ? "yes".WrapColor(Color.green) : "no".WrapColor(Color.red));
                UpdateVisible();
                _onAvailabilityChanged?.Invoke(_isAnyMachineAvailable);
            }
        }

        public bool isExpanded
        {
            get => _isExpanded;
            private set
            {
                _isExpanded = value;
                UpdateVisible();
            }
        }

        public void ToggleVisible()
        {
            isExpanded = !isExpanded;
        }

        public void Expand()
        {
            isExpanded = true;
        }

        public void Collapse()
        {
            isExpanded = false;
        }

        private void UpdateVisible()
        {
            // Edit mode (ExecuteInEditMode) never changes the menu's active state.
            if (Application.isPlaying)
            {
                gameObject.SetActive(isAnyMachineAvailable && isExpanded);
            }
        }

        public void BindAvailabilityListener(Action<bool> listener)
        {
            if (listener == null)
            {
                return;
            }

            _onAvailabilityChanged += listener;
            // A new listener is called once with the current availability as soon as it is bound.
            listener(isAnyMachineAvailable);
        }

        #region Layout

        /// <summary>
        /// Searched fresh on every access and includes inactive layers. LayoutLayers reads it on
        /// each loop step, so every read walks the hierarchy.
        /// </summary>
        public QuickQueueLayer[] layers => GetComponentsInChildren<QuickQueueLayer>(true);

        private void Update()
        {
            if (_isLayoutDirty)
            {
                LayoutLayers();
            }
        }

        protected override void OnRectTransformDimensionsChange()
        {
            base.OnRectTransformDimensionsChange();
            SetLayoutDirty();
        }

        protected virtual void OnTransformChildrenChanged()
        {
            SetLayoutDirty();
        }

        private void LayoutLayers()
        {
            if (layers == null)
            {
                isAnyMachineAvailable = false;
                Log("No layers");
            }

            bool requestShow = true;

            var totalHeight = 0.0f;

            // Layers notify this menu while they lay out, so an inactive menu must not start
            // another pass from inside this one.
            _isLayingOut = true;
            // Every layer is anchored to the menu's top with a top pivot, and its height covers
            // its own content plus all the layers after it. For example, with topPadding 205 and
            // layers A (content 100) then B (content 50): B gets height 255 and A gets 355. A's
            // machines, anchored at its bottom, land below B's.
            for (var i = layers.Length - 1; i >= 0; --i)
            {
                var l = layers[i];
                var height = l.contentHeight;

                if(!Mathf.Approximately(height, 0))
                {
                    var actHeight = height + totalHeight;
                    // The top padding is added to the first layer that has content, counting from
                    // the end.
                    if (Mathf.Approximately(totalHeight, 0))
                    {
                        actHeight += topPadding;
                    }

                    var rt = (RectTransform)l.transform;
                    var size = new Vector2(rt.sizeDelta.x, actHeight);

                    rt.pivot = new Vector2(0.5f, 1f);
                    rt.anchorMin = new Vector2(0f, 1f);
                    rt.anchorMax = new Vector2(1f, 1f);
                    rt.sizeDelta = size;

                    totalHeight = actHeight;
                }
            }
            _isLayingOut = false;

            _isLayoutDirty = false;

            // It may not always run SetActive when content not changed
            if (Mathf.Approximately(totalHeight, 0))
            {
                requestShow = false;
            }

            // A zero total marks the menu unavailable, which also hides it.
            isAnyMachineAvailable = requestShow;
        }

        /// <summary>
        /// Refresh layout of this menu and child layers
        /// </summary>
        [ContextMenu("RefreshLayers")]
        public void RefreshLayers()
        {
            LayoutLayers();
        }

        public void SetLayoutDirty(bool forceRelayout = false)
        {
            _isLayoutDirty = true;
            // Layout runs immediately only when the menu is inactive, the request is forced, and
            // no pass is already running. Otherwise it waits for Update.
            if (!isActiveAndEnabled && forceRelayout && !_isLayingOut)
            {
                LayoutLayers();
            }
        }

        #endregion



        private readonly Dictionary<RoomType, QuickQueueLayer> _layerTypeMap = new Dictionary<RoomType, QuickQueueLayer>();

        public void RegisterMachine(RoomType type, QueueMachineView machine)
        {
            var layer = machine.Layer;
            // Later registrations for the same room type overwrite the earlier layer.
            _layerTypeMap[type] = layer;
        }

        /// <summary>
        /// 当层变化时是否锁定其他所有层
        /// </summary>
        public void OnLayerInteractableChanged(bool interactable, QuickQueueLayer senderLayer, QueueMachineView senderMachine)
        {
            // A null sender skips the active-machine check entirely.
            if (senderMachine != null)
            {
                Log("Machine {0} is trying to change all layers interactability. (inter)", senderMachine.name);
                // While one machine holds the lock, status changes from other machines are
                // ignored.
                if (ActiveQueueMachine != null && senderMachine != ActiveQueueMachine)
                {
                    Log("Machine {0} is not the active one (inter)", senderMachine.name);
                    return;
                }
            }

            // Locking records the sender as the active machine, and unlocking clears it. So after
            // A locks the layers, only A's return to an interactable status releases them.
            ActiveQueueMachine = interactable ? null : senderMachine;

            Log("Changing other layers' interactability (from '{0}', {1} other layers) (inter)", senderLayer ? senderLayer.name : "null", layers.Length - 1);

            foreach (var layer in layers)
            {
                if (!senderLayer || senderLayer != layer)
                {
                    layer.SetLayerInteractable(interactable, senderMachine);
                }
            }
        }

        private void Log(string format, params object[] args)
        {
        }
    }
}
