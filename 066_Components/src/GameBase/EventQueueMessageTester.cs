/*
 * Base component that sends messages into an event queue handed over by Init; isInited records
 * that Init has run.
 */
using UnityEngine;

namespace GameBase
{
    public abstract class EventQueueMessageTester : MonoBehaviour 
    {
        private IWritableEventQueue _sendQueue;

        // just for sign of obj.
        [HideInInspector]
        public bool isInited = false;

        public void Init(IWritableEventQueue sendQueue)
        {
            _sendQueue = sendQueue;
            isInited = true;
        }

        public void PushMsg(object msg)
        {
            // Before Init, messages are logged as an error and dropped; PushMsg's result is
            // ignored.
            if (_sendQueue == null)
            {
                DebugWrapper.LogError("Send queue is null");
            }
            else
            {
                _sendQueue.PushMsg(msg);
            }
        }
    }
}
