/*
 * Extends INetworkEvent with an OnSendMessage event whose handlers have the TMessageProc
 * signature.
 */
using GameBase;

namespace GameBase
{
    public interface INetworkSendEvent : INetworkEvent
    {
        event TMessageProc OnSendMessage;
    }
}
