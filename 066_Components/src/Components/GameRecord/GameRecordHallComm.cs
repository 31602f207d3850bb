/*
 * Builds a hall communication context for replaying a game record without a live connection. The
 * constructor fills a HallCommDataBase with login info made from the record's user name and the
 * given server. It adds the record's recovered character to the user list when there is one, and
 * creates a message dispatcher. EnterRoom stores the room and seat, and the three properties
 * expose this state through IHallComm.
 */
using GameBase;

namespace Components.GameRecord
{
    public class GameRecordHallComm : IHallComm
    {
        
        private HallCommDataBase m_dataBase;
        private GameBase.CardNetClient m_netCtrl;
        private GameBase.DispatchMessage m_dispatcher;

        public GameRecordHallComm(TGameServerBase server, GameRecord record)
        {
            m_dataBase = new HallCommDataBase();
            var userName = record.Header.UserName;
            m_dataBase.initWithEntranceDataBase(
                TLoginInfo.BuildWithPwdMD5(userName, null),
                server);

            if (record.Character != null)
            {
                var chr = record.Character.RecoverData();
                // RecoverData can yield null, and the user list then stays empty.
                if (chr != null)
                {
                    m_dataBase.m_UserList.add(chr);
                }
            }
            
            m_dispatcher = new DispatchMessage();
            m_dispatcher.retainSuperBlockCount();
        }
        
        public void EnterRoom(string roomName, int seatIndex)
        {
            m_dataBase.m_JoinedRoom = new TJoinedGameRoomInfo()
            {
                roomName = roomName,
                seatIdx = seatIndex
            };
        }
        
        public HallCommDataBase refDataBase { get { return m_dataBase; } }
        public CardNetClient netCtrl { get { return m_netCtrl; } }
        public DispatchMessage dispatcher { get { return m_dispatcher; } }
    }
}
