/*
 * Abstract base holding a network client, dispatcher and timer for subclasses, which register
 * their message handlers.
 */
using GameBase.EngineImport;
using UniRx;

namespace GameBase
{
    public abstract class IDerivedCommBase {
        protected CardNetClient m_Client;
        protected DispatchMessage m_Dispatcher;
        protected TNetTimer m_Timer;

        protected abstract void registerMsgProcs();
    }
}
