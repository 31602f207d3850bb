/*
 * Stacks a layer's QueueMachineView children upward from the bottom. It computes the layer's
 * content height and switches the layer on only when it has visible machines. Layout is lazy: size
 * or child changes set a dirty flag that Update handles, but Update never runs while the layer is
 * inactive, so forced requests lay out at once in that case. Each pass reports to the parent
 * QuickQueueMenu, which stacks layers in turn. When a machine's status changes, the other machines
 * in the layer are locked or unlocked, and the menu is asked to do the same across layers.
 */
using Common;
using Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Components.Queue
{
    [ExecuteInEditMode]
    public class QuickQueueLayer : UIBehaviour
    {
        public float verticalSpacing = 5;
        public RectOffset padding;

        private bool _prevFrameActive;
        private bool _isLayoutDirty;
        private float _calculatedContentHeight;

        /// <summary>
        /// Searched fresh on each access and includes inactive children, even while the layer itself
        /// is inactive; each layout pass pays for a hierarchy walk.
        /// </summary>
        private QueueMachineView[] Machines => GetComponentsInChildren<QueueMachineView>(true);

        /// <summary>
        /// Null when there is no parent or the parent has no QuickQueueMenu.
        /// </summary>
        private QuickQueueMenu ParentMenu => transform.parent ? transform.parent.GetComponent<QuickQueueMenu>() : null;

        public void AddMachine(QueueMachineView machine)
        {
            Log("machine added: " + machine.name);
            // Reparenting into this transform raises OnTransformChildrenChanged, which marks the
            // layout dirty.
            machine.transform.SetParent(transform, false);
        }

        public void RemoveMachine(QueueMachineView machine)
        {
            // Only destroys direct children of this layer.
            if (machine.transform.parent != transform)
            {
                DebugWrapper.LogErrorFormat("[quickqueue] Failed to remove: Machine '{0}' is not in layer '{1}'", machine.name, name);
                return;
            }

            Destroy(machine.gameObject);
        }

        public void ClearMachines()
        {
            foreach (var machine in Machines)
            {
                Destroy(machine.gameObject);
            }
        }

        public QueueMachineView FindMachineById(string id)
        {
            return System.Linq.Enumerable.FirstOrDefault(Machines, m => m.id == id);
        }

        public void OnMachineStatusChanged(Status status, QueueMachineView machine)
        {
            // Enum values below 2 allow interaction, and anything higher locks the other machines.
            var canInteract = (int)status < 2;
            Log("Machine {0}'s status is now {1} (inter)", machine.name, status);
            SetLayerInteractable(canInteract, machine);

            if (ParentMenu)
            {
                Log("Telling parent to change machines's interactable: {0} (inter)", canInteract);
                ParentMenu.OnLayerInteractableChanged(canInteract, this, machine);
            }
        }

        public void SetLayerInteractable(bool interactable, QueueMachineView senderMachine)
        {
            foreach (var machine in Machines)
            {
                // The sender keeps its own state. A null sender means every machine in the layer
                // is updated.
                if (!senderMachine || senderMachine != machine)
                {
                    machine.interactable = interactable;
                }
            }
        }

        #region Layout

        /// <summary>
        /// A height of zero means "not computed", so reading it can trigger a layout pass, which
        /// may also switch the layer on or off. An inactive layer reports 0 and resets the cache,
        /// so the next read recalculates.
        /// </summary>
        public float contentHeight
        {
            get
            {
                if (Mathf.Approximately(_calculatedContentHeight, 0))
                {
                    // Recalculate before first displaying
                    LayoutMachines();
                }

                if (!gameObject.activeSelf)
                {
                    _calculatedContentHeight = 0;
                }

                return _calculatedContentHeight;
            }
        }

        /// <summary>
        /// Only runs while the layer is active and enabled, so dirty flags wait until the layer is
        /// shown.
        /// </summary>
        private void Update()
        {
            if (_isLayoutDirty)
            {
                LayoutMachines();
            }
        }

        protected override void OnEnable()
        {
            Log("is <color=lime>enabled</color>");
            base.OnEnable();
            // Enabling forces the menu to relayout. Disabling only marks the menu dirty.
            NotifyMenuLayoutDirty(true);
        }

        protected override void OnDisable()
        {
            Log("is <color=red>disabled</color>");
            base.OnDisable();
            NotifyMenuLayoutDirty();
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

        /// <summary>
        /// Works from the last child back to the first, so later children sit lower. Each active
        /// machine is anchored to the layer's bottom edge with a top pivot, and its
        /// anchoredPosition.y is the height of its top edge. For example, with bottom padding 10,
        /// spacing 5 and two active machines of heights 40 then 30: the last one gets y = 10 + 30 =
        /// 40, the first gets 40 + 40 + 5 = 85, and the content height is 85 plus the top padding.
        /// </summary>
        private void LayoutMachines()
        {
            var requestShow = true;
            var machines = Machines;

            if (machines != null && machines.Length > 0)
            {
                var totalHeight = 0.0f;

                for (var i = machines.Length - 1; i >= 0; --i)
                {
                    var rt = (RectTransform)machines[i].transform;
                    if (rt.gameObject.activeSelf == false)
                    {
                        continue;
                    }

                    // A total of zero means nothing has been placed yet, so the bottom padding is
                    // added exactly once, before the first active machine.
                    if (Mathf.Approximately(totalHeight, 0.0f))
                    {
                        totalHeight = padding.bottom;
                    }

                    var height = totalHeight + rt.rect.height;
                    // Spacing is skipped only for the child at the last index.
                    if (i < machines.Length - 1)
                    {
                        height += verticalSpacing;
                    }

                    rt.pivot = new Vector2(0.5f, 1f);
                    rt.anchorMin = new Vector2(0f, 0f);
                    rt.anchorMax = new Vector2(1f, 0f);
                    rt.anchoredPosition = new Vector2(0f, height);

                    totalHeight = height;
                }

                // The top padding counts only when at least one machine was placed.
                _calculatedContentHeight = Mathf.Approximately(totalHeight, 0.0f) ? 0.0f : totalHeight + padding.top;
            }
            else
            {
                _calculatedContentHeight = 0;
            }

            _isLayoutDirty = false;

            // It may not always run SetActive when content not changed
            if (Mathf.Approximately(_calculatedContentHeight, 0.0f))
            {
                requestShow = false;
            }

            // The layer switches itself off when it has no content. That raises OnDisable, which
            // notifies the menu again.
            gameObject.SetActive(requestShow);
            Log("is {0}", gameObject.activeSelf ? "on".WrapColor(Color.green) : "off".WrapColor(Color.red));
            // Forced, so an inactive menu relays out right away instead of waiting for an Update
            // that will not run.
            NotifyMenuLayoutDirty(true);
        }

        private void NotifyMenuLayoutDirty(bool forceRelayout = false)
        {
            var p = ParentMenu;
            if (p == null)
            {
                return;
            }

            p.SetLayoutDirty(forceRelayout);
        }

        public void SetLayoutDirty(bool forceRelayout = false)
        {
            _isLayoutDirty = true;
            // An inactive layer gets no Update, so a forced request lays out immediately, which
            // may switch the layer back on.
            if (!isActiveAndEnabled && forceRelayout)
            {
                LayoutMachines();
            }
        }

        #endregion


        /// <summary>
        /// The body is empty, so every Log call is discarded.
        /// </summary>
        private void Log(string format, params object[] args)
        {
        }
    }
}
