/*
 * Lays the children of the items parent on a horizontal circle and fakes depth by widening and
 * enlarging the items near the front, then can turn the ring one item at a time without end.
 * UpdateViews resets the positions and kills running tweens. When asked, it then starts a looping
 * sequence that waits show plus scroll time and calls ScrollNext. ScrollNext advances the preview
 * index and runs a per-frame tween that turns the ring until the new preview item reaches the
 * front. The two tween ids, this and the items parent, are what OnEnable, OnDisable and StopScroll
 * use to play, pause and kill the tweens.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

namespace Components.AnimationTool
{
    /// <summary>
    /// 一个假3D效果展示物品的圆形滚动表
    /// </summary>
    public class Fake3DScrollView : MonoBehaviour
    {
        public struct Model
        {
            public bool scroll;
            public Action<Transform, int> onReset;
            public Action<Transform> onNextStart;
            public Action<Transform> onNextEnd;
        }

        public Transform ItemsParent => _itemsParent;

        [Header("半径")] [SerializeField] private float _radius = 60;
        [Header("物体大小缩放比例")] [SerializeField] private float _scaleAddMultiple = 0.3f;
        [Header("疏密间隔缩放比例")] [SerializeField] private float _xSpaceAddMultiple = 0.3f;
        [Header("转到下一个展示物体时长")] [SerializeField] private float _scrollTimeCost = 0.5f;
        [Header("物体展示时长")] [SerializeField] private float _showTimeCost = 1.8f;
        [FormerlySerializedAs("_rewardsParent")]
        [SerializeField] private Transform _itemsParent;
        
        /// <summary>
        /// Sibling index of the item at the front; it wraps to 0 after the last child.
        /// </summary>
        private int _previewPropIdx = 0;
        private float _stopAngleAllowErrorValue = 1f; //停止时允许的误差度数

        private void OnEnable()
        {
            DOTween.Play(this); // DoTween自己的OnEnable在此之后
            DOTween.Play(_itemsParent); // DoTween自己的OnEnable在此之后
        }

        private void OnDisable()
        {
            DOTween.Pause(this); // DoTween自己的OnDisable在此之前
            DOTween.Pause(_itemsParent); // DoTween自己的OnDisable在此之前
        }

        public void UpdateViews(Model model)
        {
            // onReset receives the index before it is set back to 0, so callers can tell which
            // item was showing.
            ResetScroll(model);
            StopScroll();
            if (model.scroll)
            {
                ScrollCircle(model);
            }
        }

        private void StopScroll()
        {
            DOTween.Kill(_itemsParent, false);
            DOTween.Kill(this, false);
        }

        private void ScrollCircle(Model model)
        {
            // With one child or none there is nothing to turn to, so no loop is started.
            if (_itemsParent.childCount <= 1)
                return;

            DOTween.Sequence()
                .SetId(this)
                //展示物体物体
                .AppendInterval(_showTimeCost + _scrollTimeCost)
                .SetLoops(-1)
                .AppendCallback(() => { ScrollNext(model); });
        }

        private void ResetScroll(Model model)
        {
            model.onReset?.Invoke(_itemsParent, _previewPropIdx);

            _previewPropIdx = 0;
            var angle = 0f;
            var angleIntervalRad = GetAngleIntervalDeg() * Mathf.Deg2Rad;
            foreach (Transform child in _itemsParent)
            {
                SetChildTransform(child, angle);
                angle += angleIntervalRad;
            }
        }

        private void ScrollNext(Model model)
        {
            model.onNextStart?.Invoke(_itemsParent.GetChild(_previewPropIdx));

            var angleIntervalRad = GetAngleIntervalDeg() * Mathf.Deg2Rad;
            var childScrolledAngle = 0f;
            _previewPropIdx = _previewPropIdx < _itemsParent.childCount - 1 ? _previewPropIdx + 1 : 0;

            DOTween.Sequence()
                .SetId(_itemsParent)
                .OnUpdate(() =>
                {
                    // The offset grows by one step spread over _scrollTimeCost; with a zero time
                    // the whole step is applied in one update.
                    childScrolledAngle -= _scrollTimeCost == 0 ? angleIntervalRad : angleIntervalRad * Time.deltaTime / _scrollTimeCost;
                    foreach (Transform child in _itemsParent)
                    {
                        // At offset 0 every child sits one step past its resting slot. Example
                        // with 4 children: the step is 90° and the new preview index is 1, so
                        // child 1 starts at 90° and moves toward 0°, the front.
                        var angle =
                            (child.GetSiblingIndex() - _previewPropIdx + 1) * angleIntervalRad;
                        SetChildTransform(child, angle + childScrolledAngle);
                    }

                    if (RotateEnd())
                    {
                        model.onNextEnd?.Invoke(_itemsParent.GetChild(_previewPropIdx));
                        DOTween.Kill(_itemsParent, false);
                    }
                })
                .SetLoops(-1);
        }

        private void SetChildTransform(Transform child, float angle)
        {
            var norPos = GetOrthogonalSpaceNormalizedPos(angle);
            var pos = norPos * _radius;
            pos.x *= GetPerspectiveRenderXSpaceMultiple(pos.z);
            // Only x and z come from the circle; each child keeps its own height.
            pos.y = child.localPosition.y;
            child.localPosition = pos;
            // Scale is taken from the new z. At angle 0 the item is at z = -radius, so its scale
            // is 1 + _scaleAddMultiple (1.3 by default); at the back it is 0.7.
            child.localScale = GetPerspectiveRenderScaleMultiple(child.localPosition.z) * Vector3.one;
        }

        private float GetAngleIntervalDeg()
        {
            return 360f / _itemsParent.childCount;
        }

        /// <param name="angle">Rad</param>
        private Vector3 GetOrthogonalSpaceNormalizedPos(float angle)
        {
            return new Vector3(
                Mathf.Sin(angle), 
                0,
                -Mathf.Cos(angle));
        }

        private float GetPerspectiveRenderXSpaceMultiple(float localPosZ)
        {
            return (-localPosZ / _radius) * _xSpaceAddMultiple + 1;
        }

        private float GetPerspectiveRenderScaleMultiple(float localPosZ)
        {
            return (-localPosZ / _radius) * _scaleAddMultiple + 1;
        }

        /// <summary>
        /// Signed angle in degrees between the preview item's position and Vector3.back. The cross
        /// product reduces to the sign of x, so the angle is positive while the item is on the +x
        /// side and the scroll stops once it drops below _stopAngleAllowErrorValue or goes
        /// negative.
        /// </summary>
        private bool RotateEnd()
        {
            var toBackDir = _itemsParent.GetChild(_previewPropIdx).localPosition;
            var angle = Vector3.Angle(toBackDir, Vector3.back);
            //角度计算只有0到180度，如果要知道正负旋转就需要通过叉乘的轴计算
            var cross = Vector3.Cross(toBackDir, Vector3.back);
            angle *= Mathf.Sign(Vector3.Dot(cross, Vector3.up));
            return angle < _stopAngleAllowErrorValue;
        }
    }
}
