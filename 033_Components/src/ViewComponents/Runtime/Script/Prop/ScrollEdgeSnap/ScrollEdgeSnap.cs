/*
 * Snaps a ScrollRect to evenly spaced stops once a drag ends and its inertia slows. Setup reads
 * the line count and spacing from the content's ISnapableContent, turns one line's pitch into a
 * normalized step, and builds one list of stops counted up from 0 and one counted down from 1.
 * Ending a drag sets a flag that Update checks until the velocity falls to the threshold; then it
 * moves to the nearest stop, either instantly or with a tween. Setup must run before the first
 * drag ends.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ViewComponents.Runtime.Script.Prop.ScrollEdgeSnap
{
    /// <summary>
    /// ScrollRect边缘吸附<br/>
    /// 可设置吸附参数
    /// </summary>
    [RequireComponent(typeof(ScrollRect))]
    public class ScrollEdgeSnap : MonoBehaviour, IEndDragHandler, IBeginDragHandler
    {
        /// <summary>
        /// 启用动画
        /// </summary>
        [SerializeField]
        private bool anim = true;

        /// <summary>
        /// 动画时长
        /// </summary>
        [SerializeField]
        private float animTimeSec = 0.5f;

        /// <summary>
        /// 吸附速度阈值 高于该速度不吸附<br/>
        /// 抬起手指的一瞬间 & 速度大 时不吸附
        /// </summary>
        [SerializeField]
        private float snapSpeedThreshold = 60f;

        /// <summary>
        /// 吸附点数量
        /// </summary>
        [SerializeField]
        private int snapCount = 4;

        private ScrollRect _scrollRect;

        private ScrollRect ScrollRect
        {
            get
            {
                if (_scrollRect != null)
                {
                    return _scrollRect;
                }

                return _scrollRect = GetComponent<ScrollRect>();
            }
        }

        /// <summary>
        /// Start-aligned stops: 0, step, 2×step and so on, while below 1.
        /// </summary>
        private List<float> snaps1; // 从小到大
        /// <summary>
        /// End-aligned stops: 1, 1-step and so on, while above 0; Setup sorts them ascending after
        /// building.
        /// </summary>
        private List<float> snaps2; // 从大到小
        private Tweener _tweener;

        /// <summary>
        /// 手指拖拽结束的时候启动一次检测滑动速度逻辑
        /// </summary>
        private bool _dragingOver;

        /// <summary>
        /// 组件初始化获取方向
        /// </summary>
        /// <param name="resetPos"></param>
        [ContextMenu("setup")]
        public void Setup(bool resetPos)
        {
            // Throws before either stop list is replaced.
            var content = ScrollRect.content.GetComponent<ISnapableContent>();
            if (content == null)
            {
                throw new Exception("Scroll的Content需挂载ISnapableContent组件才能生效！");
            }

            snaps1 = new List<float>(snapCount);
            snaps2 = new List<float>(snapCount);
            float viewportSize, contentSize, lines, spacing;
            if (ScrollRect.horizontal)
            {
                viewportSize = ScrollRect.viewport.rect.size.x;
                contentSize = ScrollRect.content.rect.size.x;
                (lines, spacing) = (content.GetLines(Direction.Horizontal), content.GetSpacing(Direction.Horizontal));
            }
            else
            {
                viewportSize = ScrollRect.viewport.rect.size.y;
                contentSize = ScrollRect.content.rect.size.y;
                (lines, spacing) = (content.GetLines(Direction.Vertical), content.GetSpacing(Direction.Vertical));
            }

            // Content that fits the viewport has nothing to scroll; both lists stay empty, and
            // Update then skips snapping.
            if (viewportSize > contentSize || Mathf.Approximately(viewportSize, contentSize))
            {
                return;
            }

            // Pitch of one line (the content minus its gaps, shared per line, plus one gap) over
            // the scroll range: content 1000, viewport 400, 4 lines and spacing 20 give
            // (940/4+20)/600 = 0.425.
            var singleSnapPercent = ((contentSize - spacing * (lines - 1)) / lines + spacing)
                                    / (contentSize - viewportSize);
            if (singleSnapPercent < 0)
            {
                DebugWrapper.LogException(new Exception("#ScrollEdgeSnap# 计算步长小于0，可能存在bug！"));
                return;
            }

            var pos = 0f;
            // With a step of 0.425 this gives 0, 0.425 and 0.85.
            while (pos < 1)
            {
                snaps1.Add(pos);
                pos += singleSnapPercent;
            }

            pos = 1;
            // With a step of 0.425 this gives 1, 0.575 and 0.15, sorted below to 0.15, 0.575 and
            // 1.
            while (pos > 0)
            {
                snaps2.Add(pos);
                pos -= singleSnapPercent;
            }

            snaps1.Sort();
            snaps2.Sort();

            if (resetPos)
            {
                // Vector2.up is (0,1): the left edge for horizontal scrolling and the top for
                // vertical scrolling.
                ScrollRect.normalizedPosition = Vector2.up;
            }

            Snap();
        }

        /// <summary>
        /// A ScrollRect that scrolls both ways snaps only horizontally, because horizontal is
        /// checked first.
        /// </summary>
        private void Snap()
        {
            DOGetter<float> getter;
            DOSetter<float> setter;
            if (ScrollRect.horizontal)
            {
                getter = () => ScrollRect.horizontalNormalizedPosition;
                setter = v => ScrollRect.horizontalNormalizedPosition = v;
            }
            else
            {
                getter = () => ScrollRect.verticalNormalizedPosition;
                setter = v => ScrollRect.verticalNormalizedPosition = v;
            }

            var adjustedPos = AdjustPos(getter.Invoke());
            if (!anim)
            {
                setter.Invoke(adjustedPos);
                return;
            }

            // Kills any running tween so that two tweens never drive the position at once.
            _tweener?.Kill();
            _tweener = DOTween.To(getter, setter, adjustedPos, animTimeSec);
            _tweener.SetId(this);
        }

        private float AdjustPos(float pos)
        {
            // Takes the nearer of the best start-aligned and best end-aligned stop: at 0.55 these
            // are 0.425 and 0.575, so 0.575 is chosen.
            return Near(pos, AdjustPos(pos, snaps1), AdjustPos(pos, snaps2));
        }

        private float AdjustPos(float pos, List<float> snaps)
        {
            // A single stop arises when the step is 1 or more, and it is returned for any pos.
            if (snaps.Count == 1)
            {
                return snaps[0];
            }

            // FindLastIndex gives the last stop below pos, or -1; clamping keeps a valid pair, so
            // a pos before the first stop compares the first two stops.
            var index = Mathf.Clamp(snaps.FindLastIndex(v => pos > v), 0, snaps.Count - 2);
            return Near(pos, snaps[index], snaps[index + 1]);
        }

        private float Near(float v, float a, float b)
        {
            // On a tie, a is returned.
            return Mathf.Abs(v - a) > Mathf.Abs(v - b) ? b : a;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            _dragingOver = true;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            _dragingOver = false;
            // Stops a running snap so it does not fight the finger.
            _tweener?.Kill();
        }

        private void Update()
        {
            if (_dragingOver)
            {
                // While inertia is faster than the threshold the flag stays set, and the check
                // repeats next frame.
                if (Mathf.Abs(ScrollRect.horizontal ? ScrollRect.velocity.x : ScrollRect.velocity.y) >
                    snapSpeedThreshold)
                {
                    return;
                }

                // Cleared before snapping, so each drag end snaps at most once.
                _dragingOver = false;

                if (snaps1.Count == 0)
                {
                    return;
                }

                // Zeroes the velocity so inertia cannot carry the view away from the target stop.
                ScrollRect.StopMovement();
                Snap();
            }
        }
    }
}
