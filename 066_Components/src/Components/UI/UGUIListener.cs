/*
 * Exposes pointer, selection, move and drag callbacks as public delegate fields on an EventTrigger
 * subclass. Get attaches or reuses one listener per GameObject, and each overridden handler
 * invokes its delegate when set.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Components.UI
{
    /// <summary>
    /// 处理一些Unity UGUI提供不了的事件
    /// </summary>
    public class UGUIListener : EventTrigger
    {
        /// <summary>
        /// Callers get only the GameObject; onMove and onDrag also pass the event data.
        /// </summary>
        public delegate void VoidDelegate(GameObject go);
        public VoidDelegate onClick;
        public VoidDelegate onDown;
        public VoidDelegate onEnter;
        public VoidDelegate onExit;
        public VoidDelegate onUp;
        public VoidDelegate onSelect;
        public VoidDelegate onUpdateSelect;
        public Action<GameObject, AxisEventData> onMove;
        public Action<GameObject,PointerEventData> onDrag;

        /// <summary>
        /// Returns the existing listener or adds one, so repeated calls share one component and its
        /// delegates; assigning a field replaces earlier handlers, while += adds to them.
        /// </summary>
        public static UGUIListener Get(GameObject go)
        {
            var listener = go.GetComponent<UGUIListener>();
            if (listener == null)
            {
                listener = go.AddComponent<UGUIListener>();
            }

            return listener;
        }

        /// <summary>
        /// The base handler is not called, so EventTrigger entries for these overridden events do
        /// not run.
        /// </summary>
        public override void OnPointerClick(PointerEventData eventData)
        {
            if (onClick != null) onClick.Invoke(gameObject);
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            if (onDown != null) onDown.Invoke(gameObject);
        }

        public override void OnPointerEnter(PointerEventData eventData)
        {
            if (onEnter != null) onEnter.Invoke(gameObject);
        }

        public override void OnPointerExit(PointerEventData eventData)
        {
            if (onExit != null) onExit.Invoke(gameObject);
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            if (onUp != null) onUp.Invoke(gameObject);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            if (onSelect != null) onSelect.Invoke(gameObject);
        }

        public override void OnUpdateSelected(BaseEventData eventData)
        {
            if (onUpdateSelect != null) onUpdateSelect.Invoke(gameObject);
        }

        public override void OnMove(AxisEventData eventData)
        {
            onMove?.Invoke(gameObject, eventData);
        }
        

        public override void OnDrag(PointerEventData eventData)
        {   
            onDrag?.Invoke(gameObject, eventData);
        }

    }
}
