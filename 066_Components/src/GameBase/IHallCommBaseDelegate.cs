/*
 * Callback contracts for hall communication. Implementers of IHallCommBaseDelegate receive hall
 * events such as init completion, room joins, chat, queue updates, errors and heartbeat timeouts.
 * Room listeners register message procedures on a dispatcher and accept room communication data.
 */
namespace GameBase
{
    public interface IHallCommBaseDelegate
    {
        void didReceiveInitCompletion();
        void didReceiveExitHall(bool isSelfExit, string userName);
        void didReceiveJoinedRoom(TJoinedGameRoomInfo roomInfo);
        void didReceivePlayerChat(TChatInfo info);
        void didReceiveGuideMessageInHall(TGuideMessage msg);
        void updateQueueInfo(TQueueInfo info);
        void didReceiveErrInHall(TRoomErrorMsg msg);
        void didReceiveHeartTimeout(THeartBeatMsg msg);
        void didReceiveGameMsgWithHyperlink(GameMsgWithHyperlink msg, long receiveTimeTicks);
    }

    public interface IRoomComListener
    {
        void registerMsgProcs(DispatchMessage dispatcher);
        void setCommData(RoomCommDataBase data);
    }
}
