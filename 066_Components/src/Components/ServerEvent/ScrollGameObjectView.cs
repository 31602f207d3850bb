/*
 * Lays items out on a horizontal ring and rotates it so that one item at a time faces the front,
 * faking perspective by scaling size and x spacing with depth. UpdateModel rebuilds the children
 * and calls ScrollCircle. ScrollCircle places the ring at a start index and, unless auto-scroll is
 * disabled or there is only one item, starts an endless sequence tagged with this that calls
 * ScrollNext. ScrollTo animates the ring, tagging its tween with _parent. Both tags are paused and
 * resumed by OnDisable and OnEnable and killed by StopScroll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Components.UI;

namespace Components.ServerEvent
{
    public class ScrollGameObjectView : MonoBehaviour
    {
        [SerializeField] private Transform _parent; //滚动容器
        [SerializeField] private GameObject _itemPrefab; //展示物体的预制件

        [Header("半径")]
        [SerializeField] private float _radius = 100;

        [Header("物体大小缩放比例")]
        [SerializeField] private float _scaleAddMultiple = 0.3f;

        [Header("疏密间隔缩放比例")]
        [SerializeField] private float _xSpaceAddMultiple = 0.3f;

        [Header("转到下一个展示物体时长")]
        [SerializeField] private float _scrollTimeCost = 0.2f;
        [SerializeField] private Ease _moveEase = Ease.Linear;

        [Header("物体展示时长")]
        [SerializeField] private float _showTimeCost = 0.5f;

        [Header("生成道具外观放大倍率")]
        [SerializeField] private float _propScale = 1000;
        
        [Header("禁用自动展示下一个物体")]
        [SerializeField] private bool _disableAutoScroll;

        /// <summary>
        /// Index of the item at the front of the ring (angle 0, z = -radius). Every item's angle is
        /// measured from this index.
        /// </summary>
        private int _previewIdx;
        private ScrollItemView[] _items;

        private void OnEnable()
        {
            DOTween.Play(this);
            DOTween.Play(_parent);
        }

        private void OnDisable()
        {
            DOTween.Pause(this);
            DOTween.Pause(_parent);
        }

        public void UpdateModel(ScrollGameObjectViewModel model)
        {
            ClearPropItems(); //重置容器中的所有物体
            InstantiateItems(model.scrollItems); //容器填满物体
            ScrollCircle(model.startIndex); //播放环绕动画
        }

        private void ClearPropItems()
        {
            StopScroll(); //停止动画
            _items = null;
            // DetachChildren empties the container's child list straight away, so the new items
            // are the only children.
            _parent.DestroyAllChildren();
            _parent.DetachChildren();
        }

        private void InstantiateItems(IEnumerable<ScrollItem> scrollItems)
        {
            _items = scrollItems.Select(CreateItem).ToArray();
            ResetScroll();
        }

        /// <summary>
        /// 创建道具物体
        /// 初始化道具展示
        /// </summary>
        private ScrollItemView CreateItem(ScrollItem item)
        {
            ScrollItemView scrollItemView = Instantiate(_itemPrefab, _parent).GetComponent<ScrollItemView>();
            scrollItemView.UpdateView(item, _propScale);
            //辅助调试
            Transform itemTransform = scrollItemView.transform;
            // Prefixes the sibling index so items can be told apart in the hierarchy.
            itemTransform.name = itemTransform.GetSiblingIndex() + item.name;

            return scrollItemView;
        }

        /// <summary>
        /// 把正在进行环绕动画的物体们停下，并停止设置下一个展示物体
        /// </summary>
        private void StopScroll()
        {
            _parent.DOKill(); //停止容器的动画
            DOTween.Kill(this); //停止自动展示物体
        }

        public void ScrollCircle(int startIdx, bool moveTo = false, float moveTime = -1)
        {
            StopScroll(); //开始新的动画前先清除现有进度
            /*
             * startIdx 开始时显示的物体
             * moveTo 滚到指定物体
             * moveTime 滚到指定物体的时间
             */
            if (moveTo)
            {
                ScrollTo(startIdx, moveTime);
            }
            else
            {
                ResetScroll(startIdx);
            }

            // With one item, or none, there is nothing to rotate to, so no auto-scroll sequence is
            // started.
            if (_items.Length <= 1)
            {
                return;
            }

            if (_disableAutoScroll) return;

            // Each loop waits show time plus scroll time before calling ScrollNext. With the
            // defaults that is 0.2 + 0.5 = 0.7 s, so the 0.2 s move ends and the item then stays
            // 0.5 s before the next move.
            DOTween.Sequence()
                .SetId(this)
                .AppendInterval(_showTimeCost + _scrollTimeCost)
                .SetLoops(-1)
                .AppendCallback(ScrollNext);
        }

        private void ResetScroll(int idx = 0)
        {
            _previewIdx = idx;
            SetChildrenTransform(0);
            ShowName(idx, true);
        }

        /// <summary>
        /// childScrolledAngle is in radians and is added to every item's slot angle. Example: with
        /// 4 items (90° apart) and _previewIdx 1, item 0 sits at -90°, item 2 at 90° and item 3 at
        /// 180°, at the back.
        /// </summary>
        private void SetChildrenTransform(float childScrolledAngle)
        {
            float angleInterval = GetAngleIntervalDeg() * Mathf.Deg2Rad;
            for (int i = 0; i < _items.Length; i++)
            {
                Transform child = _items[i].transform;
                float angle = (i - _previewIdx) * angleInterval; //计算该物体在环中的角度
                SetChildTransform(child, angle+childScrolledAngle);
            }

            // 对子物体重新排序（Z 值由远到近）
            var indexing = 0;
            // Sibling order goes from far (larger z) to near, so the front items are drawn last
            // and appear on top.
            foreach (var item in _items.OrderByDescending(i => i.transform.localPosition.z))
            {
                item.transform.SetSiblingIndex(indexing);
                indexing++;
            }
        }


        /// <summary>
        /// 播放下一个
        /// </summary>
        private void ScrollNext()
        {
            /*
             * 这里要注意，如果展示一个物体的时间过小，
             * 会出现2个物体同时在4，3点钟位置转换的情况
             * 这是因为SetSiblingIndex的最小值无法覆盖到第一个物体
             */
            var toIndex = _previewIdx + 1;
            // Wraps past the end. Example: with 5 items and index 4, the next index is 0.
            toIndex = toIndex >= _items.Length ? toIndex - _items.Length : toIndex;
            ScrollTo(toIndex); //设置展示下一个物体
        }

        /// <summary>
        /// 滚动到指定位置
        /// 有特殊需求的话需要自己在之后添加
        /// </summary>
        /// <param name="to"></param>
        /// <param name="customTime"></param>
        private void ScrollTo(int to, float customTime = -1)
        {
            if (customTime < 0) customTime = _scrollTimeCost;

            //隐藏已被滚走的名称物件
            ShowName(_previewIdx, false);

            //计算需要前往的目标个数方向
            var from = _previewIdx; //当前物体下标

            // The index is updated before the tween starts. The tween runs from 1 to 0, so at t =
            // 1 every item is back at its old angle, (i - from) × interval, and at t = 0 it has
            // reached its new slot.
            _previewIdx = to; //设置下一个物体的下标
            var offset = to - from; //目标偏移量
            var count = _items.Length;
            // Takes the shorter way round. With 5 items (half 2), going from 4 to 0 gives -4,
            // which becomes +1. Going from 0 to 3 gives 3, which becomes -2. With 4 items, an
            // offset of -2 becomes +2, so a half turn always goes in the positive direction.
            var half = count / 2;
            if (offset <= -half)
            {
                offset += count;
            }
            else if (offset > half)
            {
                offset -= count;
            }

            var delta = offset * GetAngleIntervalDeg() * Mathf.Deg2Rad;

            DOTween.To(t =>
            {
                SetChildrenTransform(t * delta);
            }, 1, 0, customTime)
                .SetEase(_moveEase)
                .SetId(_parent);
        }

        private void SetChildTransform(Transform child, float angle) 
        {
            // Angle 0 maps to (0, 0, -radius), the front of the ring. The child's own y is kept.
            Vector3 pos = GetOrthogonalSpaceNormalizedPos(angle) * _radius;
            // At the front (z = -radius) x is stretched by 1 + _xSpaceAddMultiple, which is 1.3
            // with the defaults. At the back it is squeezed to 0.7. At the sides it is unchanged.
            pos.x *= GetPerspectiveRenderXSpaceMultiple(pos.z);
            pos.y = child.localPosition.y;
            child.localPosition = pos;
            // Uses the same depth formula with _scaleAddMultiple. The front item is scaled 1.3,
            // the back item 0.7 and side items 1 with the defaults.
            child.localScale = GetPerspectiveRenderScaleMultiple(child.localPosition.z) * Vector3.one;
        }

        /// <summary>
        /// 获取视觉上物体的旋转角度间隔
        /// 隔离出单独方法，便于以后修改时一次修改
        /// </summary>
        private float GetAngleIntervalDeg()
        {
            var degreeRatio = 360;
            // Items are spread evenly over the full circle. Example: 8 items are 45° apart.
            var angleInterval = (float) degreeRatio / _items.Length;
            return angleInterval;
        }

        /// <summary>
        /// 计算物体在正交空间中的角度
        /// </summary>
        private Vector3 GetOrthogonalSpaceNormalizedPos(float angle)
        {
            //-Z
            return new Vector3(Mathf.Sin(angle), 0, -Mathf.Cos(angle));
        }

        /// <summary>
        /// 获取透视空间中的缩放倍数
        /// 用来实现近大远小
        /// </summary>
        private float GetPerspectiveRenderScaleMultiple(float localPosZ)
        {
            return -localPosZ / _radius * _scaleAddMultiple + 1;
        }

        /// <summary>
        /// 获取透视空间中的x轴长度缩放倍数
        /// 用来实现近密远疏
        /// </summary>
        private float GetPerspectiveRenderXSpaceMultiple(float localPosZ)
        {
            return -localPosZ / _radius * _xSpaceAddMultiple + 1;
        }

        private void ShowName(int index, bool isShow)
        {
            // Indexes past the end are ignored.
            if (_items.Length <= index) return;
            _items[index].Name.Show(isShow, -1);
        }
    }

    [Serializable]
    public class ScrollGameObjectViewModel
    {
        public List<ScrollItem> scrollItems;
        public int startIndex;
    }
}
