/*
 * Holds the hall session state shared by HallCommBase and its listeners: login info, current
 * server, users, chat, queue and joined-room state, and operation timers. initWithEntranceDataBase
 * must run first, since getSelfName and curServer depend on it.
 */
namespace GameBase
{
    public class HallCommDataBase
    {
        public TLoginInfo loginInfo;
        public TCharacterList m_UserList = new TCharacterList();
        public TChatInfoList m_ChatList = new TChatInfoList();
        public int m_CurRoomPageIx = -1;

        public TQueueInfo m_QueueInfo;
        public TJoinedGameRoomInfo m_JoinedRoom;

        public int m_Ms_TotalOperationTime;
        public int m_Ms_RemainOperationTime;
        public bool isFriendGame = false;

        public void initWithEntranceDataBase(TLoginInfo loginInfo, TGameServerBase gameServer)
        {
            this.loginInfo = loginInfo;
            curServer = gameServer;
            m_QueueInfo.reset();
            m_JoinedRoom.reset();
        }

        public string getSelfName()
        {
            return loginInfo.userName;
        }
        public TGameServerBase curServer { get; private set; }
        /// <summary>
        /// Reads through curServer, so initWithEntranceDataBase must have run before this is used.
        /// </summary>
        public TMoneyType curMoneyType { get { return curServer.m_MoneyType; } }

        public virtual HallCommDataBase deepCopy()
        {
            
            // The user and chat lists are rebuilt from deepCopyCharacters and deepCopyInfos; all
            // other members are assigned directly. Subclasses with extra state override this
            // virtual method.
            HallCommDataBase other = new HallCommDataBase()
            {
                m_UserList = { m_List = m_UserList.deepCopyCharacters},
                m_ChatList = { m_InfoList = m_ChatList.deepCopyInfos},
                m_JoinedRoom = m_JoinedRoom,
                m_CurRoomPageIx = m_CurRoomPageIx,
                m_QueueInfo = m_QueueInfo,
                m_Ms_TotalOperationTime = m_Ms_TotalOperationTime,
                m_Ms_RemainOperationTime = m_Ms_RemainOperationTime,
                isFriendGame = isFriendGame,
                loginInfo = loginInfo,
                curServer = curServer

            };

            
            return other;
        }

        public TCharacterBase getRefChrByUserName(string userName)
        {
            // Returns the live list entry, so changes made through it affect the stored user;
            // returns null when the name is absent.
            int i = m_UserList.indexOf(userName);
            if(i != -1)
                return m_UserList[i];
            return null;
        }

        public virtual TCharacterBase createUser()
        {
            // createUser is virtual so subclasses can supply a derived character; the new
            // character is reset before it is returned.
            TCharacterBase character = new TCharacterBase();
            character.reset();
            return character;
        }
    }
}
