/*
 * Turns drag callbacks into Start, Draging and Stop events on DragEvent, measured from the begin
 * position in this object's local space. A drag starts only once the pointer has moved at least
 * the square root of SqrThreshold; until then no event is sent.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Components.UI
{
    [Serializable]
    public class UIDragEvent : UnityEngine.Events.UnityEvent<DragEventArgs>{}
    
    public class UIDragCapture : MonoBehaviour, IBeginDragHandler,IEndDragHandler,IDragHandler
    {
        public UIDragEvent DragEvent = new UIDragEvent();

        /// <summary>
        /// Compared with the squared distance: 100 starts a drag at delta (6,8), a distance of 10;
        /// 0 starts on the first drag callback.
        /// </summary>
        public float SqrThreshold;


        private Vector2 m_beginPos; 
        private float m_beginTime; 
        private bool m_isDraging ;

        private Vector2 LocalPosition(PointerEventData eventData)
        {
            var pos = eventData.position;
            // Without a RectTransform the screen position is returned unchanged.
            if (!(transform is RectTransform rt))
            {
                return pos;
            }
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, pos
                , eventData.pressEventCamera
                , out pos);
            return pos;
        }
        public void OnBeginDrag(PointerEventData eventData)
        {
            m_beginPos= LocalPosition(eventData);
            // Scaled game time, passed on with every event.
            m_beginTime = Time.time;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            var delta = LocalPosition(eventData)-m_beginPos;
            // Stop is only sent for drags that started, and the flag is reset for the next drag.
            if (m_isDraging)
            {
                DragEvent.Invoke(new DragEventArgs( DragType.Stop
                    , eventData
                    , delta
                    , m_beginTime
                    ));
               
                m_isDraging = false;
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            var delta = LocalPosition(eventData) - m_beginPos;
            if (m_isDraging)
            {
                DragEvent.Invoke(new DragEventArgs( DragType.Draging, eventData, delta, m_beginTime));
            }
            else if (delta.sqrMagnitude >= SqrThreshold)
            {
                m_isDraging = true;
                // Marks the press as not clickable, so releasing after a drag does not also count
                // as a click.
                eventData.eligibleForClick = false; 
                DragEvent.Invoke(new DragEventArgs( DragType.Start, eventData, delta, m_beginTime));
            }
        }
    }
}
