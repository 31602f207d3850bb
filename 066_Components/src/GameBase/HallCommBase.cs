/*
 * Maintains the client's connection to a hall server. It registers a handler for each server
 * message tag with the dispatcher. Each handler reads fields from index 1 of the received string
 * list, updates the shared HallCommDataBase, and notifies m_DelegateBase.
 * initCustomInfosWithEntranceDataBase must run before signIn, because the handlers and signIn use
 * m_CommDataBase without null checks. On connect, a token is fetched, the login is sent and a
 * 20-second logon timeout is armed. A successful logon reply starts the heartbeat. update then
 * drives the timer and heartbeat, and drains the dispatcher queue.
 */
using System.Collections.Generic;
using System;
using UniRx;

namespace GameBase
{
    /// <summary>
    /// Errors from any source go through processErr, which reports them but does not close the
    /// connection itself.
    /// </summary>
    public class HallCommBase : CommBase, IHallComm
    {

        /// <summary>
        /// Receiver of hall events. closeComm sets it to null, and every notification checks for
        /// null first, so events that arrive after closing are dropped.
        /// </summary>
        protected IHallCommBaseDelegate m_DelegateBase;
        /// <summary>
        /// Holds no duplicates or nulls (see addListener). The listeners get handlers registered
        /// before this class's own, and they receive the data object when it is created.
        /// </summary>
        protected List<IHallComListener> m_Listeners = new List<IHallComListener>();
        /// <summary>
        /// Stays null until the server accepts the logon. closeComm disposes it and sets it back to
        /// null.
        /// </summary>
        protected HeartBeat m_heartBeat;
        /// <summary>
        /// Created by initCustomInfosWithEntranceDataBase. A message handled before that call would
        /// dereference null.
        /// </summary>
        protected HallCommDataBase m_CommDataBase;

        /// <summary>
        /// Passes the text, the reconnect flag and the optional net state to the delegate, then
        /// flags the heartbeat as sleeping. canReconnect defaults to false, so server-side errors
        /// are reported as not reconnectable.
        /// </summary>
        protected void processErr(string err, bool canReconnect = false, TNetState? netState = null)
        {
            if (m_DelegateBase != null)
            {
                m_DelegateBase.didReceiveErrInHall(new TRoomErrorMsg(){NetState=netState, Error=err, IsReconnectable=canReconnect});
            }

            if (m_heartBeat != null)
            {
                m_heartBeat.isSleep = true;
            }
        }

        /// <summary>
        /// Cancels the "&lt;ch_Logon&gt;" timeout armed in didReceiveNetState, so didReceiveTimeOut
        /// cannot fire after a reply arrives.
        /// </summary>
        protected void didReceiveLogonMsg(List<string> strList, long receivedTimeTicks)
        {
            if (m_Timer != null)
            {
                m_Timer.unregisterMsg("<ch_Logon>");
            }

            // The comparison ignores case, so "Success" or "SUCCESS" also start the heartbeat. Any
            // other value is reported as a non-reconnectable error.
            if (strList[1].ToLower() == "success")
            {
                createHeartBeat();
                return;
            }

            processErr("认证结果异常：" + strList[1]);
        }

        /// <summary>
        /// Field 1 is the server name. Field 2 is parsed as an unsigned 64-bit value, so a negative
        /// or non-numeric value throws.
        /// </summary>
        protected void didReceiveRefreshServerInfo(List<string> strList, long receivedTimeTicks)
        {
            m_CommDataBase.curServer.m_ServerName = strList[1];
            m_CommDataBase.curServer.m_Multiple = UInt64.Parse(strList[2]);
        }

        /// <summary>
        /// Subclasses may override this to parse more fields. The new user is added without
        /// checking whether the name is already listed.
        /// </summary>
        protected virtual void didReceiveUserInfo(List<string> strList, long receivedTimeTicks)
        {
            TCharacterBase userInfo = new TCharacterBase();
            GameUserInfoMsg userInfoMsg = new GameUserInfoMsg();

            analyzePlayerBaseInfo(ref userInfoMsg, strList);
            userInfo.UpdateByGameUserInfoMsg(userInfoMsg);
            m_CommDataBase.m_UserList.add(userInfo);
        }

        /// <summary>
        /// Adds a placeholder user from createUser for each name not already listed, and leaves
        /// known users untouched. For example, ["tag","a","b"] with "a" already present adds only
        /// "b".
        /// </summary>
        protected void didReceiveUsersNames(List<string> strList, long receivedTimeTicks)
        {
            for (int index = 1; index < strList.Count; index++)
            {
                TCharacterBase chr = m_CommDataBase.m_UserList.findByName(strList[index]);
                if (chr == null)
                {
                    chr = m_CommDataBase.createUser();
                    chr.m_Name = strList[index];
                    m_CommDataBase.m_UserList.add(chr);
                }
            }
        }

        /// <summary>
        /// Empties the user list but keeps the local player's entry, re-added as a deepCopy of the
        /// old one. If the local player is not in the list, the list is simply emptied.
        /// </summary>
        protected void didReceiveClearUsers(List<string> strList, long receivedTimeTicks)
        {
            TCharacterBase selfChr = m_CommDataBase.m_UserList.findByName(m_CommDataBase.getSelfName());
            if (selfChr != null)
            {
                TCharacterBase newSelfUi = selfChr.deepCopy();

                m_CommDataBase.m_UserList.clear();
                m_CommDataBase.m_UserList.add(newSelfUi);
            }
            else
            {
                m_CommDataBase.m_UserList.clear();
            }
        }

        protected void didReceiveInitCompletion(List<string> strList, long receivedTimeTicks)
        {
            PrettyLog.Log("<conn> hall init complete");
            if (m_DelegateBase != null)
            {
                m_DelegateBase.didReceiveInitCompletion();
            }
        }

        protected void didReceiveUserLeave(List<string> strList, long receivedTimeTicks)
        {
            // Field 1 names the leaving user. It is compared to the local player's name ignoring
            // case.
            bool isSelfLeave = SysImport.strIsEqualIgnoreCase(strList[1], m_CommDataBase.getSelfName());
            // The delegate is copied first because closeComm sets m_DelegateBase to null. Without
            // the copy, the exit notification for the local player's own leave would be lost.
            IHallCommBaseDelegate delegateBase = m_DelegateBase;

            // If the local player left, the whole connection is closed. Otherwise only that user
            // is removed from the list.
            if (isSelfLeave)
            {
                closeComm();
            }
            else
            {
                m_CommDataBase.m_UserList.deleteUserByName(strList[1]);
            }
            if (delegateBase != null)
            {
                delegateBase.didReceiveExitHall(isSelfLeave, strList[1]);
            }
        }

        /// <summary>
        /// Applies only when field 2 matches the local player's name, ignoring case. Field 1 is the
        /// room name, field 3 the seat index (Int32.Parse throws if it is not numeric) and field 4
        /// the started flag. The heartbeat is flagged as sleeping after the join.
        /// </summary>
        protected void didReceiveSelfJoinRoom(List<string> strList, long receivedTimeTicks)
        {
            if (SysImport.strIsEqualIgnoreCase(m_CommDataBase.getSelfName(), strList[2]))
            {
                m_CommDataBase.m_JoinedRoom.roomName = strList[1];
                m_CommDataBase.m_JoinedRoom.seatIdx = Int32.Parse(strList[3]);
                m_CommDataBase.m_JoinedRoom.gameStarted = SysImport.strToBool(strList[4]);
                
                if (m_DelegateBase != null)
                {
                    m_DelegateBase.didReceiveJoinedRoom(m_CommDataBase.m_JoinedRoom);
                }

                if (m_heartBeat != null)
                {
                    m_heartBeat.isSleep = true;
                }
            }
        }

        ///<summary>匹配消息</summary>
        protected void didRefreshQueuePlayerCount(List<string> strList, long receivedTimeTicks)
        {
        }

        /// <summary>
        /// Field 1 sets the queue flag. roomLevel is updated only when a third field is present;
        /// otherwise it keeps its previous value.
        /// </summary>
        protected void didRefreshMyQueueInfo(List<string> strList, long receivedTimeTicks)
        {
            m_CommDataBase.m_QueueInfo.selfIsQueue = SysImport.strToBool(strList[1]);
            if(strList.Count >= 3)
            {
                m_CommDataBase.m_QueueInfo.roomLevel = uint.Parse(strList[2]);
            }
            if (m_DelegateBase != null)
            {
                m_DelegateBase.updateQueueInfo(m_CommDataBase.m_QueueInfo);
            }
        }

        /// <summary>
        /// Nothing in this class sets isMatchCompletion back to false.
        /// </summary>
        protected void didReceiveQueueMatchCompletion(List<string> strList, long receivedTimeTicks)
        {
            m_CommDataBase.m_QueueInfo.isMatchCompletion = true;
            if (m_DelegateBase != null)
            {
                m_DelegateBase.updateQueueInfo(m_CommDataBase.m_QueueInfo);
            }
        }

        ///<summary>游戏服税收服务费</summary>
        protected void didReceiveGameTax(List<string> strList, long receivedTimeTicks)
        {
            // Field 1 is parsed as an int and throws if it is not numeric.
            m_CommDataBase.curServer.m_Tax = int.Parse(strList[1]);
        }

        protected void didReceiveApplyTestDelay(List<string> strList, long receivedTimeTicks)
        {
        }

        ///<summary>操作时限</summary>
        protected void didReceiveTotalOperationTime(List<string> strList, long receivedTimeTicks)
        {
            m_CommDataBase.m_Ms_TotalOperationTime = Int32.Parse(strList[1]);
        }

        ///<summary>传递剩余操作时间，带有响应通知时间误差</summary>
        protected void didReceiveRemainOperationTime(List<string> strList, long receivedTimeTicks)
        {
            // Subtracts the time elapsed since the message was received from field 2, and clamps
            // the result at zero. For example, 15000 received 120 ms ago gives 14880, while 100
            // received 200 ms ago gives -100, which is stored as 0.
            int msSvrNotifyDelayTime = (int)(SysImport.ticksRoundToMilliseconds(DateTime.Now.Ticks - receivedTimeTicks));
            m_CommDataBase.m_Ms_RemainOperationTime = Int32.Parse(strList[2]) - msSvrNotifyDelayTime;
            if (m_CommDataBase.m_Ms_RemainOperationTime < 0)
            {
                m_CommDataBase.m_Ms_RemainOperationTime = 0;
            }
        }

        protected void didReceiveGuideMessage(List<string> strList, long receivedTimeTicks)
        {
            TGuideMessage guideInfo = parseGuideMessage(strList);
            if (m_DelegateBase != null)
            {
                m_DelegateBase.didReceiveGuideMessageInHall(guideInfo);
            }
        }

        /// <summary>
        /// Joins every field from index 1 into one message and reports it as not reconnectable.
        /// </summary>
        protected void didReceiveErrorFromServer(List<string> strList, long receivedTimeTicks)
        {
            processErr(GameBaseFuncs.strListToString(strList, 1, ""));
        }

        /// <summary>
        /// Nothing is registered when there is no dispatcher. Listener handlers are registered
        /// before this class's own.
        /// </summary>
        protected override void registerMsgProcs()
        {
            if (m_Dispatcher != null)
            {
                foreach (IHallComListener listener in m_Listeners)
                {
                    listener.registerMsgProcs(m_Dispatcher);
                }

                m_Dispatcher.registerMsgProc("<sh_Logon>", didReceiveLogonMsg);
                m_Dispatcher.registerMsgProc("<s_Error>", didReceiveErrorFromServer);
                m_Dispatcher.registerMsgProc("<sh_Guide_Msg>", didReceiveGuideMessage);
                m_Dispatcher.registerMsgProc(HallServerMsgType.shRefreshServerInfo, didReceiveRefreshServerInfo);
                m_Dispatcher.registerMsgProc(HallServerMsgType.shRefreshUser, didReceiveUserInfo);
                m_Dispatcher.registerMsgProc(HallServerMsgType.shRefreshUserNames, didReceiveUsersNames);
                m_Dispatcher.registerMsgProc(HallServerMsgType.shClearUsers, didReceiveClearUsers);
                m_Dispatcher.registerMsgProc(HallServerMsgType.shInitCompletion, didReceiveInitCompletion);
                m_Dispatcher.registerMsgProc(HallServerMsgType.shUserLeave, didReceiveUserLeave);
                m_Dispatcher.registerMsgProc(HallServerMsgType.shSelfJoinRoom, didReceiveSelfJoinRoom);
                m_Dispatcher.registerMsgProc(HallServerMsgType.shQueuePlayerCount, didRefreshQueuePlayerCount);
                m_Dispatcher.registerMsgProc(HallServerMsgType.shSelfQueueInfo, didRefreshMyQueueInfo);
                m_Dispatcher.registerMsgProc(HallServerMsgType.shQueueCompletion, didReceiveQueueMatchCompletion);
                m_Dispatcher.registerMsgProc(HallServerMsgType.shGameTax, didReceiveGameTax);
                m_Dispatcher.registerMsgProc(HallServerMsgType.shApplyDelay, didReceiveApplyTestDelay);
                m_Dispatcher.registerMsgProc(HallServerMsgType.shTotalOperationTime, didReceiveTotalOperationTime);
                m_Dispatcher.registerMsgProc(HallServerMsgType.shRemainOperationTime, didReceiveRemainOperationTime);
                m_Dispatcher.registerMsgProc("<sh_Consortia_Info>", didReceiveConsortiaInfo);
                m_Dispatcher.registerMsgProc("<s_Hyperlink>", didReceiveHyperlink);
            }
        }

        /// <summary>
        /// Field 1 is a user name and fields 2–4 the consortia data. The numbers are parsed before
        /// the lookup, so bad input throws even for unknown users. Unknown users are otherwise
        /// ignored.
        /// </summary>
        protected void didReceiveConsortiaInfo(List<string> strList, long receiveTimeTicks)
        {
            string name = strList[1];
            TConsortiaInfo info = new TConsortiaInfo()
            {
                Name = strList[2],
                Level = int.Parse(strList[3]),
                Prestige = int.Parse(strList[4])
            };
            TCharacterBase character = m_CommDataBase.getRefChrByUserName(name);
            if(character != null)
                character.SetConsortiaInfoInGame(info);
        }

        private void didReceiveHyperlink(List<string> strList, long receiveTimeTicks)
        {
            if (m_DelegateBase != null)
            {
                m_DelegateBase.didReceiveGameMsgWithHyperlink(GameMsgWithHyperlink.Parse(strList), receiveTimeTicks);
            }
        }

        /// <summary>
        /// Timer callback for "&lt;ch_Living&gt;". It leaves mustRemove false so the timer entry is
        /// kept, and sends a keep-alive message each time it fires.
        /// </summary>
        protected void testConnectionAlive(string msgId, out bool mustRemove)
        {
            mustRemove = false;
            List<string> strList = HallClientMsgFormat.formatTestConnectionAlive();
            sendData(strList);
        }

        /// <summary>
        /// Sets mustRemove to true so this timeout fires only once, then reports a
        /// non-reconnectable timeout error.
        /// </summary>
        protected void didReceiveTimeOut(string msgId, out bool mustRemove)
        {
            mustRemove = true;
            processErr(GameMsgBase.csTimeOut);
        }
        #region IHallComm

        public void setDelegateBase(IHallCommBaseDelegate delegateBase)
        {
            m_DelegateBase = delegateBase;
        }

        /// <summary>
        /// The delegate is cleared before the base close, so any processErr or heartbeat callback
        /// reached afterwards no longer notifies it.
        /// </summary>
        public override void closeComm()
        {
            setDelegateBase(null);

            base.closeComm();

            if (m_heartBeat != null)
            {
                m_heartBeat.Dispose();
                m_heartBeat = null;
            }
        }

        protected virtual List<string> formatLoginInfos(string token)
        {
            return HallClientMsgFormat.formatLoginInfos(TOnlineGameInfos.instance().gameSign, token);
        }

        /// <summary>
        /// On connect, the token request runs asynchronously. The login is sent and the 20000 ms
        /// logon timeout is registered only when the token arrives, and a token failure is reported
        /// as reconnectable.
        /// </summary>
        public override void didReceiveNetState(TNetStateInfo netStateInfo)
        {
            if (netStateInfo.state == TNetState.nsConnected)
            {
                Http.RootTokenComm.GetToken().Subscribe(
                    (t) =>
                    {
                        sendData(formatLoginInfos(t));
                        m_Timer.registerMsg("<ch_Logon>", didReceiveTimeOut, 20000L);
                    },
                    (exception) =>
                    {
                        processErr("认证请求失败：" + exception.Message, true);
                    });
            }

            // Every state other than none or connected is reported as a reconnectable error that
            // carries the state.
            if (netStateInfo.state != TNetState.nsNone && netStateInfo.state != TNetState.nsConnected)
            {
                processErr(netStateInfo.info, true, netStateInfo.state);// Allow reconnect if get any evil net state.
            }
        }

        /// <summary>
        /// Each call creates a fresh data object and hands it only to listeners already added, so
        /// add listeners first. It also registers the keep-alive at the configured interval.
        /// </summary>
        public void initCustomInfosWithEntranceDataBase(TLoginInfo loginInfo, TGameServerBase gameServer)
        {
            m_CommDataBase = new HallCommDataBase();
            m_CommDataBase.initWithEntranceDataBase(loginInfo, gameServer);

            foreach (IHallComListener listener in m_Listeners)
            {
                listener.setCommData(m_CommDataBase);
            }

            if (m_Timer != null)
            {
                m_Timer.registerMsg("<ch_Living>", testConnectionAlive, TOnlineGameInfos.instance().msActivityConnectionTime);
            }
        }

        /// <summary>
        /// Connects to the host and port stored by initCustomInfosWithEntranceDataBase. It does
        /// nothing when there is no client.
        /// </summary>
        public void signIn()
        {
            if (m_Client != null)
            {
                m_Client.connect(m_CommDataBase.curServer.m_HostName, m_CommDataBase.curServer.m_Port);
            }
        }

        /// <summary>
        /// Returns null before initialization. refDataBase, by contrast, returns the live object
        /// that the handlers mutate.
        /// </summary>
        public HallCommDataBase cloneDataBase()
        {
            if (m_CommDataBase != null)
            {
                return m_CommDataBase.deepCopy();
            }
            return null;
        }

        public HallCommDataBase refDataBase
        {
            get
            {
                return m_CommDataBase;
            }
        }

        public void requireChat(string destUser, string chatContent)
        {
            if (m_Client != null)
            {
                List<string> strList = HallClientMsgFormat.formatRequireChat(destUser, chatContent);
                sendData(strList);
            }
        }

        /// <summary>
        /// Returns false for null or an already added listener. A listener added after
        /// registerMsgProcs has run is not registered with the dispatcher here.
        /// </summary>
        public bool addListener(IHallComListener listener)
        {
            if (listener != null && m_Listeners.IndexOf(listener) < 0)
            {
                m_Listeners.Add(listener);
                return true;
            }
            return false;
        }
        #endregion

        public void completeScenesAnimation()
        {
            if (m_Client != null)
            {
                List<string> strList = HallClientMsgFormat.formatCompleteScenesAnimation();
                sendData(strList);
            }
        }

        public void requireAutoJoinRoom()
        {
            if (m_Client != null)
            {
                List<string> strList = HallClientMsgFormat.formatRequireAutoJoinRoom();
                sendData(strList);
            }
        }

        public void requireQueueJoinRoom(bool isQuque)
        {
            if (m_Client != null)
            {
                List<string> strList = HallClientMsgFormat.formatRequireQueueJoinRoom(isQuque);
                sendData(strList);
            }
        }

        public void requireQijuCreate(string roomNo, string username, string password, string tableInfo) 
        {
            if(m_Client != null) 
            {
                var strList = HallClientMsgFormat.formatQijuCreate(roomNo, username, password, tableInfo);
                sendData(strList);
            }
        }

        /// <summary>
        ///
        /// 申请开始
        /// </summary>
        /// <returns>是否可以向房间发送数据</returns>
        public bool requestToStart(string roomName, int seatIndex)
        {
            if (m_Client != null)
            {
                List<string> strList = RoomClientMsgFormat.formatRequestToStart(roomName, seatIndex);
                sendData(strList);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Called only from a successful logon reply. It wires sendHeart and heartResponseTimeout
        /// into the heartbeat, using the label "Hall".
        /// </summary>
        protected void createHeartBeat()
        {
            m_heartBeat = new HeartBeat(sendHeart, heartResponseTimeout, "Hall", 5000L, 3000L, null);
        }

        /// <summary>
        /// Forwards the heartbeat status to the delegate, if one is set.
        /// </summary>
        protected void heartResponseTimeout(HeartBeat.Status status)
        {   
            if( m_DelegateBase != null)
            {
                m_DelegateBase.didReceiveHeartTimeout(new THeartBeatMsg() { Status = status });
            }
        }

        protected void sendHeart()
        {
            List<string> strList = HallClientMsgFormat.formatTestDelay();
            sendData(strList);
        }

        /// <summary>
        /// While the network is needed, this advances the timer and the heartbeat, then dispatches
        /// every queued message. Each dispatched message resets the heartbeat, so any incoming
        /// traffic counts as a sign of life.
        /// </summary>
        public override void update(long msElapsed)
        {
            if (m_IsNeedNet)
            {
                if (m_Timer != null)
                {
                    m_Timer.update(msElapsed);
                }

                if (m_heartBeat != null)
                {
                    m_heartBeat.Update(msElapsed);
                }

                List<string> strList;

                // The loop ends when dispatchMessage returns false, or when the client or
                // dispatcher is gone, for example after a handler calls closeComm.
                while( m_Dispatcher != null && m_Client != null &&  m_Dispatcher.dispatchMessage(true, out strList))
                {
                    if(m_heartBeat != null)
                    {
                        m_heartBeat.Reset();
                    }
                }
            }
            else
            {
                // When the network is not needed, the queue is still drained with
                // dispatchMessage(false), but the timers and heartbeat are not advanced.
                List<string> strList;
                while (m_Dispatcher != null && m_Dispatcher.dispatchMessage(false, out strList));
            }
        }
    }
}
