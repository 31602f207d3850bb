/*
 * Lays out item views on a ring arc and tweens between selections. UpdateView ignores models of
 * another Type; with OnUpdateCurrent set it only re-renders the selected view; otherwise it
 * destroys old views, instantiates one per data entry in SortedDataIndex order, jumps to the
 * selection and hooks drag events. MoveTo tweens a fractional index through SetTransforms, which
 * places each view by its angle from that index and reorders siblings by depth. A drag past the
 * threshold jumps a page.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DG.Tweening;

using UnityEngine;

using Components.AnimationTool;
using Components.UI;

namespace Components.Friends
{
    public class RingScrollView : ModelingView<RingScrollView.Model>
    {
        public enum Type
        {
            Unknown,
            FriendList,
            MusicBox
        }
        [SerializeField] private Type type;
        [SerializeField] private Config config;
        private (RingScrollItemView view, object data)[] _views;
        private int _selectedIndex;

        private Vector2 _startPos;

        /// <summary>
        /// For the first five slots, SortedDataIndex maps each slot to a data index; later slots
        /// map to themselves. With fewer than five items it offsets into the table: with 3 items,
        /// step = (5-3+1)/2 = 1, so slots 0, 1, 2 hold data 2, 0, 1 and data 0 sits in the middle
        /// slot.
        /// </summary>
        private static readonly int[] Sorted = { 4, 2, 0, 1, 3 };
        /// <summary>
        /// Tweens tagged with this pause while disabled and resume when enabled.
        /// </summary>
        private void OnEnable()
        {
            DOTween.Play(this);
        }

        private void OnDisable()
        {
            DOTween.Pause(this);
        }

        private static int SortedDataIndex(int viewIndex, int all)
        {
            var len = Sorted.Length;
            if (viewIndex >= len)
            {
                return viewIndex;
            }

            if (all >= len)
            {
                return Sorted[viewIndex];
            }

            var step = (len - all + 1) / 2;
            return Sorted[viewIndex + step];
        }
        
        public class Model
        {
            public bool IsShow;
            public object[] AllData;
            public int SelectedIndex;
            public string[] ViewName;
            public Type Type;
            public Func<object, object> OnUpdateCurrent;
        }

        public override Task UpdateView(Model model)
        {
            if (type != model.Type)
            {
                return Task.CompletedTask;
            }
            // 只有列表信息变化并且 OnUpdateCurrent 为空时才会重新执行渲染方法
            if (model.OnUpdateCurrent != null)
            {
                // Does nothing when _selectedIndex isn't below the view count.
                if (this._views.SafeLength() <= _selectedIndex)
                {
                    return Task.CompletedTask;
                }

                // The stored data goes through OnUpdateCurrent and the result is rendered on the
                // selected view; the stored tuple keeps the old data.
                var (view, current) = _views[_selectedIndex];
                view.UpdateView(model.OnUpdateCurrent(current), this.config);
                return Task.CompletedTask;
            }
            
            // Kills running tweens before the views are destroyed, so SetTransforms never touches
            // a destroyed view.
            DOTween.Kill(this);
            this._views?.ForEach(view =>
            {
                if (view.view != null && view.view.gameObject != null)
                {
                    view.view.Destroy();
                    Destroy(view.view.gameObject);
                }
            });
            this.gameObject.SetActive(model.IsShow);
            // Hiding clears the views and removes the drag listener.
            if (!model.IsShow)
            {
                this._views = null;
                this.config.uiDragCapture.DragEvent.RemoveListener(this.OnDragHook);
                return Task.CompletedTask;
            }
            var data = model.AllData;
            var size = model.AllData.Length;
            this._views = new (RingScrollItemView view, object data)[size];
            this._selectedIndex = model.SelectedIndex;
            for (var i = 0; i < size; ++i)
            {
                var dataIndex = SortedDataIndex(i, size);
                var newData = data[dataIndex];
                var o = Instantiate(this.config.itemPrefab, config.itemRoot);
                // Reference comparison against data[SelectedIndex], so _selectedIndex becomes the
                // slot that holds that data; with 3 items and SelectedIndex 0 it becomes slot 1.
                // If the same object appears more than once, the last match wins.
                var needSelected = newData == data[model.SelectedIndex];
                o.UpdateView(newData, config);
                o.Init(i, (index) =>
                {
                    MoveToAndFocus(index, config.dragGameSeconds);
                });
                _views[i] = (o, newData);
                if (needSelected)
                {
                    this._selectedIndex = i;
                }

                o.name = model.ViewName != null && model.ViewName.Length > i
                    ? $"{model.ViewName[i]}-{i}"
                    : $"friend_{i}";
            }

            
            // Places the views at once, without a tween.
            MoveToAndFocus(this._selectedIndex, 0);
            // Removing before adding keeps repeated UpdateView calls from registering the hook
            // twice.
            this.config.uiDragCapture.DragEvent.RemoveListener(this.OnDragHook);
            this.config.uiDragCapture.DragEvent.AddListener(this.OnDragHook);
            
            return Task.CompletedTask;
        }

        private void MoveTo(int to, float moveTime)
        {
            // The tween runs from the previous selection to the target as a float, so views glide
            // through in-between angles.
            var s = (float)this._selectedIndex;
            this._selectedIndex = to;
            if (moveTime <= 0)
            {
                this.SetTransforms(to);
                return;
            }
            DOTween.To(this.SetTransforms, s, to, moveTime).SetEase(config.moveEase).SetId(this);
        }

        private void SetTransforms(float index)
        {
            for (var i = 0; i < this._views.Length; ++i)
            {
                // Each view sits config.angle times its distance from index: with 22.5, index 1
                // and view 3, that is 45 degrees.
                this.GetTransformConfig(this.config.angle * (i - index))
                    .SetTransformAsLocalConfig(this._views[i].view.transform);
            }

            // Views are sorted by descending z, so the nearest view (angle 0, z = -radius.z)
            // becomes the last sibling and draws on top.
            var so = 0;
            foreach (var item in this._views.Select((v) => v.view.transform).OrderByDescending(tr => tr.localPosition.z))
            {
                item.SetSiblingIndex(so);
                ++so;
            }
        }

        private TransformConfig GetTransformConfig(float angle)
        {
            // Point on the unit circle; angle 0 gives (0, 0, -1), the front.
            angle = Mathf.Clamp(angle, -180, 180);
            angle *= Mathf.Deg2Rad;
            var vec3 = new Vector3(Mathf.Sin(angle), 0, -Mathf.Cos(angle));
            var range = this.config.scale1To0Range;
            // The scale is linear in z between the range ends and 0 above the threshold: with the
            // defaults, z = -1 gives 1 and z = 0 gives 0.5.
            var val = vec3.z > this.config.scale0Threshold ? 0 : (vec3.z - range.y) / (range.x - range.y);
            
            vec3 = vec3.Mul(this.config.radius);
            return new TransformConfig(vec3, Vector3.one * val, Vector3.zero);
        }

        [Serializable]
        public class Config
        {
            public UIDragCapture uiDragCapture;
            public RingScrollItemView itemPrefab;
            public Transform itemRoot;
            public float threshold; // 有一个拖动阈值，只有高于当前阈值才会换页

            /// <summary>
            /// Also the number of slots one drag jumps.
            /// </summary>
            public int viewCountPerPage = 5;
            
            public float angle = 22.5f;
            
            public Vector2 scale1To0Range = new(-1, 1);
            public float scale0Threshold = 0.5f;
            
            public Vector3 radius = new(100, 0, 100);

            public float propScale = 800;

            public float dragGameSeconds = 0.8f;
            public float selectGameSeconds = 0.5f;

            public Ease moveEase = Ease.OutCirc;
        }

        /// <summary>
        /// Start records the pointer position. On Stop, a horizontal move larger than threshold
        /// jumps viewCountPerPage slots, with a rightward drag lowering the index, clamped to the
        /// valid range: for example, from 7 of 10 a leftward drag gives 12, clamped to 9.
        /// </summary>
        private void OnDragHook(DragEventArgs data)
        {
            switch (data.Type)
            {
                case DragType.Start:
                    this._startPos = data.EventData.position;
                    return;
                case DragType.Stop:
                    var res = data.EventData.position - this._startPos;
                    if (Math.Abs(res.x) > this.config.threshold)
                    {
                        var sym = res.x > 0 ? -1 : 1;
                        var selected = _selectedIndex + this.config.viewCountPerPage * sym;
                        if (selected >= _views.Length)
                        {
                            selected = _views.Length - 1;
                        }
                        else if (selected < 0)
                        {
                            selected = 0;
                        }
                        MoveToAndFocus(selected, this.config.dragGameSeconds);
                    }

                    return;
            }
        }

        private void MoveToAndFocus(int to, float moveTime)
        {
            this.MoveTo(to, moveTime);
            // OnFocus fires as soon as the move starts, not when the tween ends.
            this._views[this._selectedIndex].view.OnFocus();
        }
    }
}
