/*
 * Layout contract for a recycler view: adding RectTransform children, positioning a child by
 * index, reporting size and first visible index, clearing, and plain or smooth scrolling.
 */
using UnityEngine;

namespace UI.Extensions.RecyclerView
{
    public interface ILayoutHolder
    {
        void AddChild(RectTransform child, bool up);

        int GetFirstVisibleChildIndex();

        int GetSize();

        void ClearChildren();

        void PositionChild(RectTransform child, int index);

        void ScrollTo(int position);

        void SmoothScrollTo(int position);
    }
}
