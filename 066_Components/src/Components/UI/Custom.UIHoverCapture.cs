/*
 * Turns pointer enter and exit into EnterEvent and LeaveEvent, with an optional delay before
 * enter. On mobile with clickOnMobile set, hovering is ignored and a click fires EnterEvent
 * instead. DragEventArgs packs a drag with its delta and the time since it began.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

using System;
using System.Collections;

namespace Components.UI
{

    public class DragEventArgs : EventArgs
    {
        public DragType Type { get; private set; }
        public PointerEventData EventData { get; private set; }
        public Vector2 DragDelta { get; private set; }
        public float DragTime { get; private set; }

        public DragEventArgs(DragType type, PointerEventData data, Vector2 dragDelta, float beginTime)
        {
            this.Type = type;
            this.EventData = data;
            this.DragDelta = dragDelta;
            // Elapsed time is taken at construction: a drag that began at 2.5 s and is built at
            // 4.0 s has DragTime 1.5.
            this.DragTime = Time.time - beginTime;
        }
    }

    public class UIHoverCapture : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IBeginDragHandler, IPointerClickHandler
    {
        public bool clickOnMobile = true;
        public UnityEvent EnterEvent;
        public UnityEvent LeaveEvent;
        public float triggerDelay = 0f;

        bool IsWorkAsClick => FeatureConfig.IsMobile && clickOnMobile;

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (IsWorkAsClick)
            {
                return;
            }
            // Cancels a pending delayed enter from an earlier hover before starting a new one.
            StopAllCoroutines();

            // No enter fires while dragging, and the stop above still cancels any pending one.
            if (eventData.dragging)
            {
                return;
            }

            StartCoroutine(DelayTrigger(triggerDelay, EnterEvent.Invoke));
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (IsWorkAsClick)
            {
                return;
            }
            // Stopping first keeps a delayed enter from firing after the leave.
            StopAllCoroutines();
            LeaveEvent.Invoke();
        }

        IEnumerator DelayTrigger(float delay, Action action)
        {
            if (delay > 0)
            {
                yield return new WaitForSeconds(delay);
            }
            action?.Invoke();
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            // This runs even in mobile click mode, so a drag started here always sends LeaveEvent.
            StopAllCoroutines();
            LeaveEvent.Invoke();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsWorkAsClick)
            {
                EnterEvent.Invoke();
            }
        }
    }
}
