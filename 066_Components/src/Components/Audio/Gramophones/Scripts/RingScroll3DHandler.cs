/*
 * Lays items out evenly on a horizontal circle under rootTR and turns the circle around its Y axis
 * as the user drags. When the drag ends, the ring snaps to the nearest slot and marks that item
 * selected. _dragDestination holds the ring rotation in radians, clamped between the first and
 * last item, and each drag adds its offset to the value saved at the last snap. RotateToIndex
 * tweens to a slot and changes the selection when the tween completes. Items more than half a turn
 * from the front are deactivated. UpdateView has to run before RotateToIndex, which reads the
 * stored model's count.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using ViewComponents.Async;

namespace Components.Audio.Gramophones.Scripts
{
    /// <summary>
    /// 自定义物体围成3D圆环
    /// 可滑动展示与交互
    /// </summary>
    public class RingScroll3DHandler:ModelingView<RingScroll3DHandler.Model>
    {
        private string TAG = "RingScroll3DHandler";
        
        [Serializable]
        public class Model
        {
            public int count;
            public Func<int, RingScroll3DItem> InstantiateFunc;
            public Action OnDrag;
            public Action<int> OnClick;
            public Action<int> OnSelect;
            public Action OnCancelSelect;

            public Action<int> OnUpdateGOsActive;
        }
        
        [SerializeField] public Transform rootTR;
        [SerializeField] private float radius;
        /// <summary>
        /// Number of evenly spaced slots in a full circle, so slot i sits at 2π·i/maxCount radians.
        /// With maxCount 8 the slots are 45 degrees apart.
        /// </summary>
        [SerializeField] private int maxCount;
        /// <summary>
        /// Radians of rotation for each unit of drag along z.
        /// </summary>
        [SerializeField][EditorExtension.ShowAs("旋转灵敏度")]private float rotateFactor = 1;
        [SerializeField] private Vector3 scaleVector3;
        [SerializeField][EditorExtension.ShowAs("复位动画时长")]private float moveDuration = 0.3f;
        [SerializeField][EditorExtension.ShowAs("初始动画延时")]private float initDelay = 0.3f;

        private readonly List<RingScroll3DItem> _items = new List<RingScroll3DItem>();
        /// <summary>
        /// -1 means nothing is selected, so the next RotateToIndex always selects its item.
        /// </summary>
        private int _selectedIndex = -1;
        public int SelectedIndex => _selectedIndex;

        private float _dragDestination;
        /// <summary>
        /// Rotation saved at the last completed or killed tween, which each drag offset is added
        /// to.
        /// </summary>
        private float _dragDestinationBeforeDragging;
        private float DragDestinationMin => 0;

        /// <summary>
        /// Rotation of the last item, so a drag cannot go past the end. Example: maxCount 8 and 5
        /// items give 2π/8·4 = π.
        /// </summary>
        private float DragDestinationMax =>
                _items.Count > 0 ?
                (float) (2 * Math.PI / maxCount * (_items.Count - 1)) :
                0;


        private bool _initFinished;
        /// <summary>
        /// Root rotation captured on the first build; every later rotation is applied on top of it.
        /// </summary>
        private Quaternion _initRootRotation;
        
        private Model _model;



        #region UI
        

        /// <summary>
        /// Builds the items, wires their colliders, then waits initDelay seconds before the task
        /// completes.
        /// </summary>
        public override async Task UpdateView(Model model)
        {
            _model = model;
            await InitDiscs(model);
            
            InitCollider();
            
            await new WaitForSeconds(initDelay);
        }

        private async Task InitDiscs(Model model)
        {
            rootTR.DestroyAllChildren();
            // Later rebuilds restore the first captured rotation, so slot angles keep the same
            // base.
            if (_initFinished)
            {
                rootTR.localRotation = _initRootRotation;
            }
            else
            {
                _initRootRotation = rootTR.localRotation;
                _initFinished = true;
            }

            _items.Clear();
            // The selection is reset so that the next RotateToIndex selects its item on the fresh
            // ring.
            _selectedIndex = -1;
            for (int i = 0; i < model.count; i++)
            {
                var item = model.InstantiateFunc(i);
                CalculateTransform(item.gameObject, i);
                // Model.visible is not set here, so it stays false and each item is deactivated
                // until CalculateActive runs during a rotation.
                await item.UpdateView(new RingScroll3DItem.Model()
                {
                    OnClick =  (item)  =>
                    {
                        // The index is looked up when the tap happens, by which time every item
                        // has been added to _items.
                        _model.OnClick?.Invoke(_items.IndexOf(item));
                    },
                    OnSelect = (item) =>
                    {
                        _model.OnSelect?.Invoke(_items.IndexOf(item));
                    },
                    OnCancelSelect = _model.OnCancelSelect
                });
                _items.Add(item);
            }
        }

        private void InitCollider()
        {
            // A fresh ring starts at zero rotation, which matches the restored root rotation.
            _dragDestination = _dragDestinationBeforeDragging = 0;
            foreach (var item in _items)
            {
                item.colliderDragger.Refresh(true, OnStartDrag, OnDragging, OnStopDrag, OnPreStartDrag);
            }
        }

        #endregion

        private void CalculateTransform(GameObject storedGO, int i)
        {
            var angle = 2 * Math.PI * i / maxCount;
            storedGO.transform.localScale = scaleVector3;
            storedGO.transform.localPosition = new Vector3((float) Math.Cos(angle), 0, (float) Math.Sin(angle)) * radius;
            // The item turns opposite to its position angle. -360 * i / maxCount uses integer
            // division, so maxCount 7 and i 1 give -51 rather than -51.43.
            storedGO.transform.localRotation = Quaternion.Euler(new Vector3(0, -360 * i / maxCount, 0));
            // With maxCount 8, items at index 4 and up sit at π or beyond and are hidden by this
            // check.
            storedGO.SetActive(angle > -Math.PI && angle < Math.PI);
        }

        #region 拖拽
        
        private void OnStartDrag()
        {
            _model.OnDrag?.Invoke();
        }

        private void OnDragging(Vector3 vector)
        {
            // Example: a baseline of 0.5, vector.z of 0.3 and rotateFactor 1 give 0.8 radians,
            // which is then clamped to the range 0 through DragDestinationMax.
            _dragDestination = _dragDestinationBeforeDragging + vector.z*rotateFactor;
            if(_dragDestination < DragDestinationMin) _dragDestination = DragDestinationMin;
            if(_dragDestination > DragDestinationMax) _dragDestination = DragDestinationMax;

            CalculateRootTransform();
            CalculateActive();
        }

        private void OnStopDrag(Vector3 vector)
        {
            // Converts radians to the nearest slot. Example: 1.0 radian with maxCount 8 gives
            // 1.27, which rounds to index 1.
            var numTmp = (int)Math.Round(_dragDestination / Math.PI / 2 * maxCount);
            RotateToIndex(numTmp);
        }


        public void RotateToIndex(int index)
        {
            // Out-of-range indexes, including -1, are ignored.
            if(index >= _model.count || index < 0) return;
            
            // Set before the tween starts, so CalculateActive uses the target rotation while the
            // tween runs.
            _dragDestination = (float)(index * Math.PI * 2 / maxCount);
            var angle = index / (float) maxCount * 360;
            
            // Absolute target in degrees: index 2 of 8 turns the root 90 degrees from its initial
            // rotation.
            var endValue = _initRootRotation.eulerAngles + new Vector3(0,angle);
            // The tween's id is rootTR so that OnPreStartDrag can kill it.
            rootTR.DOLocalRotate(endValue, moveDuration)
                .SetId(rootTR)
                .OnUpdate(CalculateActive)
                .OnComplete(() =>
                {
                    _dragDestinationBeforeDragging = _dragDestination;
                    // The selection changes only when the tween completes and only for a different
                    // slot, so snapping back to the current item fires no callbacks.
                    if (index != _selectedIndex)
                    {
                        _items[index].OnSelect();
                        if(_selectedIndex > -1)
                            _items[_selectedIndex].OnCancelSelect();
                        _selectedIndex = index;

                        _model.OnUpdateGOsActive?.Invoke(_selectedIndex);
                    }
                })
                .OnKill(() =>
                {
                    // Also runs when a drag kills the tween early. The root then jumps to the
                    // target and the drag continues from there, while OnComplete and the selection
                    // change are skipped.
                    _dragDestinationBeforeDragging = _dragDestination;
                    rootTR.localRotation = Quaternion.Euler(endValue);
                });
        }

        private void OnPreStartDrag()
        {
            // Kills the tween without completing it, so its OnKill snaps the root but no selection
            // change happens.
            DOTween.Kill(rootTR, false);
        }

        #endregion


        private void CalculateActive()
        {
            for (int i = 0; i < _items.Count; i++)
            {
                // Angle of item i relative to the front after the current rotation.
                var angle = 2 * Math.PI * i / maxCount - _dragDestination;
                var visible = angle > -Math.PI && angle < Math.PI;
                _items[i].gameObject.SetActive(visible);
            }
        }

        private void CalculateRootTransform()
        {
            // Radians to degrees, so π gives 180.
            var angle = _dragDestination / Math.PI / 2*360;
            rootTR.localRotation = Quaternion.Euler(_initRootRotation.eulerAngles + new Vector3(0,(float)angle));
        }

        /// <summary>
        /// Clears only the selection, so the next RotateToIndex selects its item again even when
        /// the index is unchanged.
        /// </summary>
        public void OnHide()
        {
            _selectedIndex = -1;
        }
    }
}
