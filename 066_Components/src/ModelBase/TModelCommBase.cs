using System.Collections.Generic;
using GameBase;

namespace ModelBase
{
    /// <summary>
    /// A game-area comm that rides on a room comm: it registers its handlers on the room's
    /// dispatcher, pushes what it parses into the same controller queue, reads the same client
    /// queue and sends through the room comm.
    /// </summary>
    public class TModelCommBase
    {
        protected DispatchMessage m_Dispatcher;
        protected CommBase m_SendListener;
        private IWritableEventQueue m_CommEventReceiver;
        private IReadableEventQueue m_ClientEventSource;

        public void SetDispatch(DispatchMessage dispatcher)
        {
            m_Dispatcher = dispatcher;
        }

        public void SetSendListener(CommBase sendListener)
        {
            m_SendListener = sendListener;
        }

        public virtual void setCommEventReceiver(IWritableEventQueue receiver)
        {
            m_CommEventReceiver = receiver;
        }

        public virtual void setClientEventSource(IReadableEventQueue eventQueue)
        {
            m_ClientEventSource?.Unregister(this);
            m_ClientEventSource = eventQueue;
            m_ClientEventSource?.Register(this);
        }

        public virtual void RegisterAllMsgProcs()
        {
        }

        public virtual void RemoveAllMsgProcs()
        {
        }

        protected void RegisterMsgProc(string msgId, TMessageProc proc, DispatchMessage.TChannel channel = DispatchMessage.TChannel.chDefault)
        {
            m_Dispatcher?.registerMsgProc(msgId, proc, channel);
        }

        protected void RemoveMsgProc(string msgId)
        {
            m_Dispatcher?.removeMsgProc(msgId);
        }

        /// <summary>
        /// Holds every message of the shared dispatcher until the room releases it.
        /// </summary>
        protected void RetainSuperBlockCount()
        {
            m_Dispatcher?.retainSuperBlockCount();
        }

        protected bool PushMsg(object msg)
        {
            return msg != null && m_CommEventReceiver != null && m_CommEventReceiver.PushMsg(msg);
        }

        protected bool sendData(List<string> strList)
        {
            return m_SendListener != null && m_SendListener.sendData(strList);
        }
    }
}
