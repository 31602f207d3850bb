/*
 * A Unity component that links a view to two event queues. View requests go out to the writable
 * receiver queue, and the component registers itself as a listener on the readable control queue.
 * setCtrlEventSource swaps control sources and calls a hook on each side, and OnDestroy passes
 * null to unregister.
 */
using UnityEngine;

namespace GameBase
{
    public class EventQueueView : MonoBehaviour
    {
        protected IWritableEventQueue m_receiverQueue;
        protected IReadableEventQueue m_ctrlEventQueue;

        public void setViewEventReceiver(IWritableEventQueue eventQueue)
        {
            m_receiverQueue = eventQueue;
            OnViewEventQueueSet();
        }

        public virtual void setCtrlEventSource(IReadableEventQueue eventQueue)
        {
            if (m_ctrlEventQueue != null)
            {
                // The removing hook runs while the component is still registered, and the added
                // hook runs after Register, so subclasses see a live queue in both.
                OnCtrlEventQueueRemoving();
                m_ctrlEventQueue.Unregister(this);
            }

            m_ctrlEventQueue = eventQueue;

            if (m_ctrlEventQueue != null)
            {
                m_ctrlEventQueue.Register(this);
                OnCtrlEventQueueAdded();
            }
        }

        /// <summary>
        /// 子类覆盖
        /// </summary>
        protected virtual void OnCtrlEventQueueRemoving()
        {
        }

        protected virtual void OnCtrlEventQueueAdded()
        {
        }

        protected virtual void OnViewEventQueueSet()
        {
        }

        protected bool PushViewRequestEvent(object viewRequest)
        {
            // False when no receiver queue has been set.
            return m_receiverQueue != null && m_receiverQueue.PushMsg<object>(viewRequest);
        }

        protected virtual void OnDestroy()
        {
            setCtrlEventSource(null);
        }
    }
}
