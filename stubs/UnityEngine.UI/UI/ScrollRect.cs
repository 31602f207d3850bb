// Stand-in for uGUI's ScrollRect: content moved by drags, scrolls and normalized positions, with onValueChanged.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler, ICanvasElement, ILayoutElement, ILayoutGroup
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }
        public enum ScrollbarVisibility { Permanent, AutoHide, AutoHideAndExpandViewport }
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content, m_Viewport;
        public RectTransform content { get => m_Content; set => m_Content = value; }
        public RectTransform viewport { get => m_Viewport; set => m_Viewport = value; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public MovementType movementType { get; set; } = MovementType.Elastic;
        public float elasticity { get; set; } = 0.1f;
        public bool inertia { get; set; } = true;
        public float scrollSensitivity { get; set; } = 1;
        public Scrollbar horizontalScrollbar { get; set; }
        public Scrollbar verticalScrollbar { get; set; }
        public ScrollbarVisibility horizontalScrollbarVisibility { get; set; }
        public ScrollbarVisibility verticalScrollbarVisibility { get; set; }
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
        public Vector2 velocity { get; set; }

        protected RectTransform viewRect => m_Viewport != null ? m_Viewport : (RectTransform)transform;
        bool dragging;
        Vector2 pointerStart, contentStart;

        Vector2 Hidden => content == null ? Vector2.zero : new Vector2(
            Mathf.Max(0, content.rect.width - viewRect.rect.width), Mathf.Max(0, content.rect.height - viewRect.rect.height));

        public Vector2 normalizedPosition
        {
            get => new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition);
            set { SetNormalizedPosition(value.x, 0); SetNormalizedPosition(value.y, 1); }
        }
        // 0 = left/bottom edge shown, 1 = right/top edge shown (content anchored at the top left).
        public float horizontalNormalizedPosition
        {
            get => Hidden.x <= 0 ? 0 : Mathf.Clamp01(-content.anchoredPosition.x / Hidden.x);
            set => SetNormalizedPosition(value, 0);
        }
        public float verticalNormalizedPosition
        {
            get => Hidden.y <= 0 ? 1 : Mathf.Clamp01(1 - content.anchoredPosition.y / Hidden.y);
            set => SetNormalizedPosition(value, 1);
        }

        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            if (content == null) return;
            var p = content.anchoredPosition;
            if (axis == 0) p.x = -Mathf.Clamp01(value) * Hidden.x;
            else p.y = (1 - Mathf.Clamp01(value)) * Hidden.y;
            // As uGUI: a move of 0.01 or less (or NaN, as 0/0 gives when nothing is hidden) leaves the content.
            if (!(Mathf.Abs(p[axis] - content.anchoredPosition[axis]) > 0.01f)) return;
            SetContentAnchoredPosition(p);
        }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (!horizontal) position.x = content.anchoredPosition.x;
            if (!vertical) position.y = content.anchoredPosition.y;
            if (movementType == MovementType.Clamped)
            {
                position.x = Mathf.Clamp(position.x, -Hidden.x, 0);
                position.y = Mathf.Clamp(position.y, 0, Hidden.y);
            }
            if (position == content.anchoredPosition) return;
            content.anchoredPosition = position;
            UpdateScrollbars();
            onValueChanged.Invoke(normalizedPosition);
        }

        void UpdateScrollbars()
        {
            if (horizontalScrollbar != null) horizontalScrollbar.SetValueWithoutNotify(horizontalNormalizedPosition);
            if (verticalScrollbar != null) verticalScrollbar.SetValueWithoutNotify(verticalNormalizedPosition);
        }

        public virtual void StopMovement() => velocity = Vector2.zero;
        public virtual void OnScroll(PointerEventData data)
        {
            if (content == null || !IsActive()) return;
            var delta = data.scrollDelta;
            // The delta is not remapped onto a single enabled axis. uGUI moves the larger wheel
            // component onto the one scrolling axis, so a plain wheel scrolls a horizontal-only
            // view there but not here.
            delta.y *= -1;
            SetContentAnchoredPosition(content.anchoredPosition + delta * scrollSensitivity);
        }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) => velocity = Vector2.zero;
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || content == null) return;
            dragging = true;
            pointerStart = eventData.position;
            contentStart = content.anchoredPosition;
        }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            // This adds the raw screen-space pointer delta. uGUI first converts the pointer into
            // the viewport's local space and, under Elastic, shrinks moves past the edge by a
            // rubber-band factor.
            SetContentAnchoredPosition(contentStart + (eventData.position - pointerStart));
        }
        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            dragging = false;
        }

        protected virtual void LateUpdate()
        {
            // Any overshoot is snapped back in one frame, for Elastic as for Clamped, and velocity
            // is never applied, so inertia does nothing. uGUI eases Elastic content back with
            // SmoothDamp and carries inertia on after a drag.
            if (content == null || dragging || movementType == MovementType.Unrestricted) return;
            var p = content.anchoredPosition;
            var clamped = new Vector2(Mathf.Clamp(p.x, -Hidden.x, 0), Mathf.Clamp(p.y, 0, Hidden.y));
            if (clamped != p) SetContentAnchoredPosition(clamped);
        }

        public virtual void Rebuild(CanvasUpdate executing) { }
        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth => -1;
        public virtual float preferredWidth => -1;
        public virtual float flexibleWidth => -1;
        public virtual float minHeight => -1;
        public virtual float preferredHeight => -1;
        public virtual float flexibleHeight => -1;
        public virtual int layoutPriority => -1;
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }
        protected void SetDirty() { }
    }
}
