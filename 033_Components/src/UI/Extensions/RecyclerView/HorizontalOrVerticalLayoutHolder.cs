/*
 * Lays out fixed-size items in a single row or column inside a ScrollRect. The constructor sizes
 * the viewport (parentRect) so it shows exactly showCount items along the chosen axis. It sizes
 * the content to hold elementCount items, and sets the cross axis of both to one item plus
 * padding. AddChild and PositionChild anchor each item at the top-left and place it at an offset
 * computed from its index. GetFirstVisibleChildIndex reverses that math from the content offset,
 * and ScrollTo turns an index into the ScrollRect's normalized position. itemSize and viewPortSize
 * are set once in the constructor and feed every later calculation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Extensions.RecyclerView
{
    public class HorizontalOrVerticalLayoutHolder : ILayoutHolder
    {
        ScrollRect scrollRect;
        LayoutParams layoutParams;
        RectTransform contentRect;

        /// <summary>
        /// Length of the visible area along the scroll axis; ScrollTo subtracts it from the content
        /// length to get the scrollable range.
        /// </summary>
        float viewPortSize;
        int showCount;
        (float width, float height) itemSize;

        public HorizontalOrVerticalLayoutHolder(LayoutParams layoutParams,
            ScrollRect scrollRect, RectTransform parentRect, Vector2 elementSize, int showCount, int elementCount)
        {
            this.scrollRect = scrollRect;
            this.layoutParams = layoutParams;
            this.showCount = showCount;
            contentRect = scrollRect.content;
            
            var spacing = layoutParams.spacing;
            
            float padding = 0;
            bool horizontal = layoutParams.direction == RectTransform.Axis.Horizontal;
            
            // Only the chosen axis scrolls; the other is locked.
            scrollRect.horizontal = horizontal;
            scrollRect.vertical = !horizontal;
            
            if (horizontal)
            {
                padding = layoutParams.padding.horizontal;
                itemSize.width = elementSize.x;
                itemSize.height = elementSize.y;

                // The cross axis fits exactly one item plus padding, and the same size goes to
                // both viewport and content.
                var height = layoutParams.padding.vertical + elementSize.y;//每个元素
                parentRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
                contentRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
            }
            else
            {
                padding = layoutParams.padding.vertical;
                // In a vertical list width takes elementSize.y, because itemSize.width always
                // means the extent along the scroll axis and is the step every position formula
                // uses.
                itemSize.width = elementSize.y;
                itemSize.height = elementSize.x;
                
                var width = layoutParams.padding.horizontal + elementSize.x;
                parentRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
                contentRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
            }
            
            //content total size
            var value = padding + spacing * (elementCount - 1) + itemSize.width*elementCount;
            // Example, horizontal with padding 10+10, spacing 20, item width 100 and 10 items: 20
            // + 20*9 + 100*10 = 1200.
            contentRect.SetSizeWithCurrentAnchors(layoutParams.direction, value);
            
            //viewport size
            viewPortSize = padding + spacing * (showCount - 1) + itemSize.width*showCount;
            // With showCount 3 the same numbers give 20 + 40 + 300 = 360, so the viewport fits
            // exactly three items.
            parentRect.SetSizeWithCurrentAnchors(layoutParams.direction, viewPortSize);
            
            // Sits after the sizing because ScrollTo divides by content length minus viewPortSize.
            ScrollTo(0);
        }

        public void AddChild(RectTransform child, bool up)
        {
            child.SetParent(contentRect, false);
            
            // Anchors and pivot at top-left make anchoredPosition the item's offset from the
            // content's top-left corner, with y negative going down.
            child.anchorMin = Vector2.up;
            child.anchorMax = Vector2.up;
            child.pivot = Vector2.up;

            //child size
            child.SetSizeWithCurrentAnchors(layoutParams.direction, itemSize.width);
            child.SetSizeWithCurrentAnchors((layoutParams.direction== RectTransform.Axis.Horizontal?RectTransform.Axis.Vertical:RectTransform.Axis.Horizontal), itemSize.height);

            // up only sets sibling order; the on-screen position comes from PositionChild.
            if (up)
                child.SetAsFirstSibling();
            else
                child.SetAsLastSibling();
        }

        public int GetFirstVisibleChildIndex()
        {
            // Divides the content's scroll offset by the item step and rounds. Example, horizontal
            // with offsetMin.x -250, padding.left 10 and step 100+20: -240/120 = -2, which Abs
            // turns into index 2.
            int firstPosition = Mathf.Abs(Mathf.RoundToInt((
                layoutParams.direction == RectTransform.Axis.Horizontal
                    ? contentRect.offsetMin.x + layoutParams.padding.left
                    : layoutParams.padding.top + contentRect.offsetMax.y) / (itemSize.width + layoutParams.spacing)));
            return firstPosition;
        }

        /// <summary>
        /// Returns the item count the viewport was sized for, not the number of children.
        /// </summary>
        public int GetSize()
        {
            return showCount;
        }

        public void ClearChildren()
        {
            // Destroys every child GameObject under content, whoever added it.
            foreach (Transform child in contentRect)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
        }

        public void PositionChild(RectTransform child, int index)
        {
            var padding = layoutParams.padding;
            if (layoutParams.direction == RectTransform.Axis.Horizontal)
            {
                // The step is item width plus spacing, so index 2 with padding.left 10, width 100
                // and spacing 20 sits at x = 250; the cross axis stays at the top padding.
                child.anchoredPosition = new Vector2(padding.left + index * itemSize.width + index * layoutParams.spacing,-padding.top);
            }
            else
            {
                child.anchoredPosition = new Vector2(padding.left, -(padding.top + index * itemSize.width + index * layoutParams.spacing));
            }
        }

        /// <summary>
        /// Same scroll-axis offset as PositionChild; it is negative for vertical lists because y
        /// grows downward from the top anchor.
        /// </summary>
        float CalcPosition(int index)
        {
            var padding = layoutParams.padding;
            if (layoutParams.direction == RectTransform.Axis.Horizontal)
            {
                return padding.left + index * itemSize.width + index * layoutParams.spacing;
            }
            else
            {
                return -(padding.top + index * itemSize.width + index * layoutParams.spacing);
            }
        }

        public void ScrollTo(int position)
        {
            var pos = CalcPosition(position);
            if (layoutParams.direction == RectTransform.Axis.Horizontal)
            {
                // With the earlier numbers, ScrollTo(2) gives 250 / (1200 - 360) ≈ 0.30.
                scrollRect.horizontalNormalizedPosition = pos / (contentRect.rect.width - viewPortSize);
            }
            else
            {
                // Vertical normalized position is 1 at the top, so the negative offset is added to
                // 1; index 0 with no top padding gives 1.
                scrollRect.verticalNormalizedPosition = 1 + pos / (contentRect.rect.height - viewPortSize);
            }
        }

        /// <summary>
        /// Jumps at once with no animation.
        /// </summary>
        public void SmoothScrollTo(int position)
        {
            ScrollTo(position);
        }

        /// <summary>
        /// Serializable so Unity can show and save it as an Inspector field.
        /// </summary>
        [Serializable]
        public class LayoutParams
        {
            public RectOffset padding;
            public RectTransform.Axis direction;
            public float spacing;
        }
    }
}
