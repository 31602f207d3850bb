/*
 * Setup runs in this order: initCommData creates the tracker and, when m_IsNeedNet is set, the
 * heartbeat. The setters then wire the two event queues, and registerMsgProcs attaches the
 * parsers. Every outgoing list is recorded in the tracker by its first field, and every incoming
 * one is matched there and resets the heartbeat. Disconnects, heartbeat status changes and server
 * errors all reach the controller as messages on the receiver queue. closeComm unhooks the arrival
 * handler and disposes the heartbeat before the base close.
 */
using System;
using System.Collections.Generic;
using Components.Chat;
using Components.GameLib.GameEngine.Network;

namespace GameBase
{
    /// <summary>
    /// Room link of the older games. It takes over the hall's net client and dispatcher, parses
    /// the room protocol (room name in field 1, payload from field 2) into messages that go to the
    /// controller queue, and sends the requests the controller pushes into the client queue: every
    /// public method taking (message, ticks) is such a request handler.
    /// </summary>
    public class RoomCommBase : CommBase
    {
        protected RoomCommDataBase m_CommDataBase;
        protected HeartBeat m_heartBeat;
        /// <summary>
        /// Outgoing side toward the controller: parsed server messages are pushed here.
        /// </summary>
        private IWritableEventQueue m_CommEventReceiver;
        /// <summary>
        /// Incoming side from the controller: this object registers on it to receive request
        /// messages.
        /// </summary>
        private IReadableEventQueue m_ClientEventSource;
        private TcpConnTracker m_Tracker;

        public void initCommData(RoomCommDataBase commData)
        {
            m_CommDataBase = commData;
            m_Tracker = new TcpConnTracker();
            m_Tracker.InitTelemetry(Common.AppController.GameSign, commData.serverInfo?.m_HostName);
            AddTrackerProtocols(m_Tracker);
            if (m_IsNeedNet)
            {
                // 5 s quiet interval and 3 s timeout; with HeartBeat's three retries, a silent
                // link turns Dead about 17 s after its last message.
                m_heartBeat = new HeartBeat(sendHeart, heartStatusChanged, "Room", 5000L, 3000L, m_Tracker);
            }
        }

        protected virtual void AddTrackerProtocols(TcpConnTracker tracker)
        {
        }

        public virtual void setCommEventReceiver(IWritableEventQueue receiver)
        {
            m_CommEventReceiver = receiver;
        }

        public virtual void setClientEventSource(IReadableEventQueue eventQueue)
        {
            // Unregisters from the previous source, so switching queues does not leave this object
            // on both; null is allowed on either side.
            m_ClientEventSource?.Unregister(this);
            m_ClientEventSource = eventQueue;
            m_ClientEventSource?.Register(this);
        }

        /// <summary>
        /// Queues a parsed message for the controller side.
        /// </summary>
        protected bool PushMsg(object msg)
        {
            // False when the parser gave null, when no receiver is set, or when the queue refuses
            // the message.
            return msg != null && m_CommEventReceiver != null && m_CommEventReceiver.PushMsg(msg);
        }

        protected void AssembleAndSend(IRequest req, long ticks)
        {
            // The request builds its field list from the given ticks, and the list goes through
            // sendData, so it is tracked like any other send.
            sendData(req.Assemble(ticks));
        }

        /// <summary>
        /// Every IResponse nested in T is registered under its CommHeader and pushed as parsed.
        /// </summary>
        protected void RegisterAllResponsesInType<T>()
        {
            // For each response type, the handler parses the field list into that type and pushes
            // the result.
            CommHelper.ForeachResponse<T>(type =>
                m_Dispatcher.registerMsgProc(CommHelper.FetchHeader(type), (strList, ticks) => PushMsg(CommHelper.Parse(type, strList, ticks))));
        }

        public override bool sendData(List<string> strList)
        {
            if (strList != null && strList.Count > 0)
            {
                // The first field is the header; didArrive passes the first field of each received
                // list to Response, so requests and replies pair up in the tracker.
                m_Tracker?.Request(strList[0]);
            }
            return base.sendData(strList);
        }

        public override void update(long msElapsed)
        {
            if (m_IsNeedNet && m_heartBeat != null)
            {
                // The heartbeat advances before the base update on each frame.
                m_heartBeat.Update(msElapsed);
            }
            base.update(msElapsed);
        }

        /// <summary>
        /// Starts the next game on the same link: pending tracked requests are settled.
        /// </summary>
        public virtual void restart()
        {
            m_Tracker?.Reset();
        }

        public override void closeComm()
        {
            if (m_Dispatcher != null)
            {
                // Unhooked first, so messages arriving during the close no longer reset a
                // heartbeat that is being disposed.
                m_Dispatcher.OnNewMessageReceived -= didArrive;
            }
            if (m_heartBeat != null)
            {
                m_heartBeat.Dispose();
                m_heartBeat = null;
            }
            base.closeComm();
        }

        public override void didReceiveNetState(TNetStateInfo netStateInfo)
        {
            // Connecting is only reported to the tracker. Every other state counts as a disconnect
            // and reaches the controller as a reconnectable room error.
            if (netStateInfo.state == TNetState.nsConnected)
            {
                m_Tracker?.OnConnected();
                return;
            }
            m_Tracker?.OnDisconnected(netStateInfo.info);
            PushMsg(new TRoomErrorMsg { NetState = netStateInfo.state, Error = netStateInfo.info, IsReconnectable = true });
        }

        private void didArrive(List<string> strList, long receivedTimeTicks)
        {
            // Any received message counts as a heartbeat reply, not only the answer to the
            // test-delay message.
            m_heartBeat?.Reset();
            m_Tracker?.Response(strList[0]);
        }

        private void sendHeart()
        {
            // The hall test-delay message serves as the heart, sent through sendData so the
            // tracker records it as well.
            sendData(HallClientMsgFormat.formatTestDelay());
        }

        private void heartStatusChanged(HeartBeat.Status status)
        {
            PushMsg(new THeartBeatMsg { Status = status });
        }

        #region Server -> client

        protected override void registerMsgProcs()
        {
            if (m_Dispatcher == null)
            {
                return;
            }

            // Removing before adding keeps exactly one subscription when registration runs more
            // than once, because removing an absent handler has no effect.
            m_Dispatcher.OnNewMessageReceived -= didArrive;
            m_Dispatcher.OnNewMessageReceived += didArrive;

            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgCountdown, didReceiveCountdown);
            // As in the room protocol, l[1] is the room name, so the seat index is l[2] and the
            // flag is l[3].
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgDelegate, (l, t) => PushMsg(new TPlayerDelegateMsg { SeatIndex = int.Parse(l[2]), IsDelegate = SysImport.strToBool(l[3]) }));
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgPlayerTimeout, (l, t) => PushMsg(new TPlayerTimeoutMsg { SeatIndex = int.Parse(l[2]), IsTimeout = SysImport.strToBool(l[3]) }));
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgPlayerMoney, (l, t) => PushMsg(new TPlayerMoneyChangeMsg { userName = l[2], newValue = long.Parse(l[3]) }));
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgGameID, (l, t) => PushMsg(new TGameIdMsg { gameId = l[2] }));
            // The ready flag is optional: a list of four fields gives false.
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgPlayerJoinedRoom, (l, t) => PushMsg(new TPlayerJoinRoomMsg { roomName = l[1], userName = l[2], seatIndex = int.Parse(l[3]), isReady = l.Count > 4 && SysImport.strToBool(l[4]) }));
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgPlayerChangeSeat, (l, t) => PushMsg(new TChangeSeatMsg { oldSeatIndex = int.Parse(l[2]), newSeatIndex = int.Parse(l[3]) }));
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgWaitingToStartGame, (l, t) => PushMsg(new TWaitingGameStartMsg { MustCountdown = SysImport.strToBool(l[2]), CountdownTimeMs = int.Parse(l[3]) }));
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgPlayerReady, (l, t) => PushMsg(new TPlayerReadyMsg { SeatIndex = int.Parse(l[2]) }));
            // The seat is optional, and -1 marks a message without one.
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgChangeRoom, (l, t) => PushMsg(new TChangeRoomMsg { RoomName = l[1], SeatIndex = l.Count > 2 ? int.Parse(l[2]) : -1 }));
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgPlayerUpgrade, (l, t) => PushMsg(new TPlayerUpgradeMsg { userName = l[2], newGrade = new TGrade { grade = int.Parse(l[3]), curExp = ulong.Parse(l[4]), upgradeExp = ulong.Parse(l[5]) } }));
            // In history only when field 2 equals csGameHistoryFlag; any other value, including a
            // missing match, means not in history.
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgGameHistory, (l, t) => PushMsg(new TGameHistoryMsg { IsInHistory = l[2] == RoomServerMsgType.csGameHistoryFlag }));
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgActivePlayer, (l, t) => PushMsg(new TUpdateActivePlayerMsg { SeatIndex = int.Parse(l[2]) }));
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgPlayerRunaway, (l, t) => PushMsg(new TPlayerRunawayMsg { SeatIndex = int.Parse(l[2]), State = (TUserState)int.Parse(l[3]) }));
            // Unlike its neighbours, this message carries the seat in l[3], not l[2].
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgPlayerExitRoom, (l, t) => PushMsg(new TPlayerExitRoomMsg { SeatIndex = int.Parse(l[3]) }));
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgPlayerComeback, (l, t) => PushMsg(new TPlayerComebackMsg { UserName = l[2], SeatIndex = int.Parse(l[3]) }));
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgGameStarted, (l, t) => PushMsg(new TGameStartMsg { MakerSeatIdx = int.Parse(l[3]), MsMaxPlayingCardTime = int.Parse(l[4]) }));
            // Every field from 2 on is one long: ["hdr","room","10","-5"] gives {10, -5}.
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgWinMoneyInfos, (l, t) => PushMsg(new TGameWinMoneyInfoMsg { moneyInfos = l.GetRange(2, l.Count - 2).ConvertAll(long.Parse).ToArray() }));
            // Held until the room restarts after the balance (RestartGame releases it).
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgGameBalance, (l, t) => { retainSuperBlockCount(); PushMsg(new TGameBalanceMsg()); });
            m_Dispatcher.registerMsgProc(RoomServerMsgType.sgPlayerChat, (l, t) => PushMsg(CommHelper.Parse<Responses.ChatInRoom>(l, t)));
            // Not a room message: the error text is built from field 1 onward.
            m_Dispatcher.registerMsgProc("<s_Error>", (l, t) => PushMsg(new TRoomErrorMsg { Error = GameBaseFuncs.strListToString(l, 1, "") }));
            m_Dispatcher.registerMsgProc(CommHelper.FetchHeader<TGuideMessage>(), (l, t) => PushMsg(parseGuideMessage(l)));
            // The user name is taken from l[1], while the consortia info is parsed from the whole
            // list.
            m_Dispatcher.registerMsgProc(CommHelper.FetchHeader<TConsortiaInfo>(), (l, t) => PushMsg(new TUpdatePlayerConsortiaMsg { userName = l[1], ConsortiaInfo = CommHelper.Parse<TConsortiaInfo>(l, t) }));
            m_Dispatcher.registerMsgProc(HallServerMsgType.shRefreshUser, didReceiveUserInfo);
            // Hall messages have no room name, so their values start at field 1.
            m_Dispatcher.registerMsgProc(HallServerMsgType.shGameTax, (l, t) => PushMsg(new TGameTaxMsg { Tax = int.Parse(l[1]) }));
            m_Dispatcher.registerMsgProc(HallServerMsgType.shTotalOperationTime, (l, t) => PushMsg(new TUpdateTotalOperationTimeMsg { TotalOperationTime = int.Parse(l[1]) }));
            m_Dispatcher.registerMsgProc(HallServerMsgType.shRemainOperationTime, didReceiveRemainOperationTime);
            // The room level is optional, and 0 stands for a message without one.
            m_Dispatcher.registerMsgProc(HallServerMsgType.shSelfQueueInfo, (l, t) => PushMsg(new TUpdateSelfQueueMsg { IsQueue = SysImport.strToBool(l[1]), RoomLevel = l.Count >= 3 ? uint.Parse(l[2]) : 0 }));
        }

        /// <summary>
        /// Seat, milliseconds and time-bank flag per seat from field 2.
        /// </summary>
        protected virtual void didReceiveCountdown(List<string> strList, long receivedTimeTicks)
        {
            PushMsg(TUpdateAllPlayerCountdownMsg.Unpack(strList, true, false));
        }

        protected virtual void didReceiveUserInfo(List<string> strList, long receivedTimeTicks)
        {
            GameUserInfoMsg userInfo = new GameUserInfoMsg();
            // Fills userInfo from the fields through the ref parameter before it is wrapped and
            // pushed.
            analyzePlayerBaseInfo(ref userInfo, strList);
            PushMsg(new TUpdatePlayerBaseInfoMsg { Character = userInfo });
        }

        /// <summary>
        /// The time left is reduced by how long the message waited since it arrived.
        /// </summary>
        protected void didReceiveRemainOperationTime(List<string> strList, long receivedTimeTicks)
        {
            // Time between arrival and handling, in milliseconds. If 2000 ms remained and the
            // message waited 150 ms, 1850 is pushed, and a wait longer than the remainder gives 0.
            int msDelay = (int)SysImport.ticksRoundToMilliseconds(DateTime.Now.Ticks - receivedTimeTicks);
            PushMsg(new TUpdateRemainOperationTimeMsg
            {
                SeatIndex = int.Parse(strList[1]),
                RemainTimeMs = Math.Max(0, int.Parse(strList[2]) - msDelay),
                NeedEffect = true
            });
        }

        #endregion

        #region Client -> server

        public void requireDelegate(TRequestDelegateMsg msg, long receiveTimeTicks)
        {
            sendData(RoomClientMsgFormat.formatRequireDelegate(msg.RoomName, msg.SeatIndex, msg.IsDelegate));
        }

        public virtual bool requireExitRoom(TRequestLogoutRoomMsg msg, Int64 receiveTimeTicks)
        {
            // Only this request checks for a client and reports whether it sent; false means
            // nothing went out.
            if (m_Client == null)
            {
                return false;
            }
            sendData(RoomClientMsgFormat.formatRequireExitRoom(msg.RoomName, msg.UserName));
            return true;
        }

        public void requireChat(TRequestChatMsg msg, long receiveTimeTicks)
        {
            sendData(RoomClientMsgFormat.formatRequireChat(msg.RoomName, msg.DestUserName, msg.Content));
        }

        public void requestToStart(TRequestStartGameMsg msg, long receiveTimeTicks)
        {
            sendData(RoomClientMsgFormat.formatRequestToStart(msg.RoomName, msg.SeatIndex));
        }

        public void requireQueueJoinRoom(TRequestQueueMsg msg, long receiveTimeTicks)
        {
            // A hall-format request, sent over this room link like the room requests.
            sendData(HallClientMsgFormat.formatRequireQueueJoinRoom(msg.IsQueue));
        }

        public void requireQijuCreate(TQijuCreateMsg msg, long receiveTimeTicks)
        {
            sendData(HallClientMsgFormat.formatQijuCreate(msg.RoomNo, msg.Username, msg.Password, msg.TableInfo));
        }

        #endregion
    }
}
