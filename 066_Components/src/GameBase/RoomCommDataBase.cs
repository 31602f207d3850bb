/*
 * Holds the client-side state of one game room: the player records, the table that maps server
 * seat numbers to positions in the player list, and the round, dealer and timer fields.
 * initWithHallDataBase must run first, because it copies the hall state in, rebuilds the player
 * list, clears the seat table and then seats the local player through playerJoined. Seat lookups
 * go through m_JoinedPlayerIdxsDic into m_UserList. Join, exit and swap calls edit only that
 * table, while user-info messages add or update list entries, so a record stays in the list after
 * its seat mapping is gone. The class also builds the UI models for player cards and the next-game
 * button.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace GameBase
{
    using Common;
    using Common.GameModel;
    using Components;
    using Components.Balance;
    using Components.DataCenter;
    using Components.Game;
    using Components.PlayerInfo;
    using Components.Topic;
    using Components.UI.PlayerInfo;
    using Components.User;
    using static Console;
    using Components.ExceptionUtils;
    using Nornerio.Bamboo;
    using Nornerio.Protocol;

    public class RoomCommDataBase
    {
        //成员
        public bool m_IsSingleGame = false;       //是否是单机游戏
        public bool m_IsInGameHistroy = false;      //是否在游戏记录中
        public int m_MakerTimes = 0;
        public int m_MsMaxBetTime; //最大的下注时间
        public int m_MsMaxPlayingCardTime; //最大的出牌时间
        public int m_MsOverTime; //操作时间
        public bool m_GameStarted;//游戏是否开始  //被8号协议更新
        public int m_Ms_TotalOperationTime;//总下注时间 //被8号协议更新
        public int m_Ms_RemainOperationTime;//剩余下注时间 //被8号协议更新

        public string m_GameID = "";//游戏ID
        public int m_MakerSeatIdx = -1;
        public int m_SeatIdx = -1;//我的索引号
        public int m_Round; //当前局数
        public int m_MaxRound;//房间允许的最大局数
        public string m_RoomName = "";//局号
        public bool isFriendGame; //是否属于亲友房
        public TChatInfoList m_ChatList = new TChatInfoList();
        //玩家列表
        public TCharacterList m_UserList = new TCharacterList();
        /// <summary>
        /// Keys are server seat indices and values are positions in m_UserList. Outside the full
        /// rebuild in initWithHallDataBase, the shown methods only append to the list, so stored
        /// positions stay valid until that rebuild.
        /// </summary>
        protected Dictionary<int, int> m_JoinedPlayerIdxsDic = new Dictionary<int, int>();//已经加入房间的玩家Idx。
        public List<BalanceAppendSimpleView.Model> m_AppendBalanceModelList = new List<BalanceAppendSimpleView.Model>();

        public BalanceSimpleModel m_BalanceSimpleModel;

        public TSeatType currentHitTurnSeatType = TSeatType.stInvalid;
        private TSeatType _currentPokerCountdownSeatType = TSeatType.stInvalid;

        public (long seatId, int number, int score)[] m_FinalGameScoreItems;
        //当前玩家的人员信息
        TCharacterList createUsers(TCharacterList lst)
        {
            // Builds a fresh room record from each base record, so room-only fields start out
            // reset. A null list gives an empty list.
            TCharacterList pNewList = new TCharacterList();
            if (lst != null)
            {
                for (int i = 0; i < lst.count; i++)
                {
                    pNewList.add(createUserWithBaseInfo(lst[i]));
                }
            }
            return pNewList;
        }
        /// <summary>
        /// Virtual factory used for every record in the list, which is why the casts to
        /// TGameRoomCharacter elsewhere hold. It resets first and then copies base data. With null
        /// it returns a blank record, which serves as the placeholder for empty seats.
        /// </summary>
        protected virtual TGameRoomCharacter createUserWithBaseInfo(TCharacterBase baseUser)
        {
            TGameRoomCharacter aUser = new TGameRoomCharacter();
            aUser.reset();
            if (baseUser != null)
            {
                aUser.assign(baseUser);
            }
            return aUser;
        }
        //初始化
        public void initWithHallDataBase(HallCommDataBase refCommDataBase)
        {
            selfName = refCommDataBase.getSelfName();
            serverInfo = refCommDataBase.curServer;
            if (FeatureConfig.IsInEditor || FeatureConfig.IsDevelopmentProduct())
            {
                if (m_UserList.count > 0)
                {
                    DebugWrapper.LogError("replace " + m_UserList.PrintInfo() + " with " + refCommDataBase.m_UserList?.PrintInfo());
                }
            }

            // Replacing the list invalidates every stored position, so the seat table must be
            // cleared right after.
            m_UserList = createUsers(refCommDataBase.m_UserList);
            m_JoinedPlayerIdxsDic.Clear();
            m_ChatList.m_InfoList = refCommDataBase.m_ChatList.deepCopyInfos;
            m_SeatIdx = refCommDataBase.m_JoinedRoom.seatIdx;/*10self*/
            m_RoomName = refCommDataBase.m_JoinedRoom.roomName;/*10*/
            m_GameStarted = refCommDataBase.m_JoinedRoom.gameStarted;
            m_Ms_TotalOperationTime = refCommDataBase.m_Ms_TotalOperationTime;/*10togame*/
            m_Ms_RemainOperationTime = refCommDataBase.m_Ms_RemainOperationTime;/*10togame*/
            isFriendGame = refCommDataBase.isFriendGame;

            //进入游戏的玩家，如果在房间列表里面，就解除掉线状态
            playerJoined(m_SeatIdx, selfName);
            // For a viewer (negative seat), playerJoined does nothing. This lookup then returns an
            // unregistered blank, and the writes below go to a record that is not kept.
            TGameRoomCharacter room = getPlayerInfoBySeatIdx(m_SeatIdx);

            if (room != null)
            {
                room.m_RemainOperationTime = refCommDataBase.m_Ms_RemainOperationTime;
                // Only a seated player who enters a game already in progress is marked ready.
                if (m_GameStarted == true && isViewer == false)
                {
                    room.m_Ready = true;
                }
            }
        }
        /// <summary>
        /// Resets the per-game fields but keeps the player list and seat table, so players stay
        /// seated from one round to the next.
        /// </summary>
        public virtual void restartGame()
        {
            //初始化管理类指针
            m_GameID = "";
            m_GameStarted = false;
            m_MakerSeatIdx = -1;
            m_MakerTimes = 0;
            m_IsInGameHistroy = false;
            for (int i = 0; i < m_UserList.count; i++)
            {
                ((TGameRoomCharacter)m_UserList[i]).correctInfo();
            }
            m_BalanceSimpleModel = null;
        }

        /// <summary>
        /// 根据玩家名，返回玩家信息
        /// </summary>
        public TGameRoomCharacter getPlayerInfoByName(string userName)
        {
            return (TGameRoomCharacter)m_UserList.findByName(userName);
        }

        /// <summary>
        /// Three outcomes. A mapped seat with a valid position returns the stored record. A mapped
        /// seat whose position is out of range sends a statistics report and returns a blank that
        /// is not stored. An unmapped seat gets a blank; for table seats that blank is appended and
        /// mapped, so later calls return the same object. Example: with PlayerCount 4 and seat 2
        /// unmapped, a blank goes to the end of the list and map[2] points at it. Seat 7 gets a
        /// blank that is not kept.
        /// </summary>
        public TGameRoomCharacter getPlayerInfoBySeatIdx(int seatIdx)
        {
            if (m_JoinedPlayerIdxsDic.ContainsKey(seatIdx))
            {
                TGameRoomCharacter pCharInfo = getPlayerInfoByIdx(
                    m_JoinedPlayerIdxsDic[seatIdx]
                );
                if (pCharInfo == null)
                {
                    ExceptionHelper.SafeInvoke(() =>
                    {
                        {
                            StackTrace t = new StackTrace();
                            // Records the names of two methods further up the stack, joined by
                            // "|", to show which code path reached the missing record.
                            var m = t.GetFrame(4)?.GetMethod()?.Name + "|" + t.GetFrame(3)?.GetMethod()?.Name;
                            App.uniReport.ReportStatisticsEvent("Game", "PlayerInfoMissing", m, AppController.GameSign, App.database.CurrentGameStatus.ToString(), seatIdx.ToString(), m_JoinedPlayerIdxsDic[seatIdx].ToString());
                        }
                    });
                    return createUserWithBaseInfo(null);
                }
                return pCharInfo;
            }
            TGameRoomCharacter pNewUserWithinValidInfo = createUserWithBaseInfo(null);
            // Seats outside 0..PlayerCount-1 are never stored, so each lookup for them returns a
            // new object.
            if (seatIdx > -1 && seatIdx < PlayerCount)
            {
                //加入列表
                int newUserIdx = m_UserList.forceAdd(pNewUserWithinValidInfo);
                m_JoinedPlayerIdxsDic[seatIdx] = newUserIdx;
            }
            return pNewUserWithinValidInfo;
        }

        /// <summary>
        /// Get player's information by seat type.
        /// </summary>
        /// <returns>
        ///  The player's information by seat type.
        /// </returns>
        public TGameRoomCharacter getPlayerInfoByTSeatType(TSeatType seatType)
        {
            // Linear scan that converts each table seat to its view position. Unlike the
            // seat-index lookup, it returns null when no seat matches.
            for (int i = 0; i < PlayerCount; i++)
            {
                if (SeatIndexToSeatType(i) == seatType)
                {
                    return getPlayerInfoBySeatIdx(i);
                }
            }

            return null;
        }

        public TGameRoomCharacter getPlayerInfoByIdx(int idx)
        {
            if (idx >= 0 && idx < m_UserList.count)
            {
                return (TGameRoomCharacter)m_UserList[idx];
            }
            return null;
        }

        public int getSeatIdx(string userName)
        {
            // Reverse lookup: finds the seat whose stored position matches the name's list
            // position. It returns -1 when the name is in the list but holds no seat.
            int nIdx = m_UserList.indexOf(userName);
            foreach (KeyValuePair<int, int> pPair in m_JoinedPlayerIdxsDic)
            {
                if (pPair.Value == nIdx)
                {
                    return pPair.Key;
                }
            }
            return -1;
        }
        /// <summary>
        /// 获取玩家相对自己的位置
        /// </summary>
        /// <returns>玩家相对自己的位置</returns>
        public TSeatType GetViewSeatIndex(string username)
        {
            return SeatIndexToSeatType(getSeatIdx(username));
        }

        public bool playerJoined(int seatIdx, string userName)
        {
            // Only non-negative seats and non-empty names are accepted. There is no upper bound
            // check here, so viewer seats can be mapped too.
            if (seatIdx >= 0 && userName != null && userName != "")
            {
                // Reusing the record found by name means a returning player gets the same record
                // back. Setting the state to dtNormal clears the offline flag, and any earlier
                // mapping for this seat is overwritten.
                int newUserIdx = m_UserList.indexOf(userName);
                if (newUserIdx == -1)
                {
                    TGameRoomCharacter pNewUserWithinValidInfo = createUserWithBaseInfo(null);
                    pNewUserWithinValidInfo.m_Name = userName;
                    newUserIdx = m_UserList.add(pNewUserWithinValidInfo);
                }
                ((TGameRoomCharacter)m_UserList[newUserIdx]).m_State = TUserState.dtNormal;
                m_JoinedPlayerIdxsDic[seatIdx] = newUserIdx;
                return true;
            }
            return false;
        }

        public PlayerModel GetPlayerModel(int serverSeatIdx, PlayerModel.Status status = PlayerModel.Status.Joined)
        {
            // Switches to Mode.All when another seat has the same nickname, so the view can tell
            // the two players apart.
            UserAndAliasNameView.Mode mode = hasSameAliasName(serverSeatIdx) ? UserAndAliasNameView.Mode.All : UserAndAliasNameView.Mode.Default;
            string roomName = getPlayerInfoBySeatIdx(serverSeatIdx).m_Name;
            // The player name is shown only in a friend room, when the user's info is known, and
            // while the game status is Idle.
            return new PlayerModel(
                (int)SeatIndexToSeatType(serverSeatIdx),
                App.database.UserInfos[roomName] ?? UserData.UnknownUser,
                status,
                mode)
            {
                gameType = AppController.GameType,
                showPlayerName = isFriendGame && App.database.UserInfos[roomName] != null && App.database.CurrentGameStatus == GameStatus.Idle
            };
        }

        /// <summary>
        /// An empty nickname never counts as a duplicate. Each comparison goes through
        /// getPlayerInfoBySeatIdx, so checking can register blank records for empty table seats.
        /// </summary>
        public bool hasSameAliasName(int serverSeatIdx)
        {
            string nickname = getPlayerInfoBySeatIdx(serverSeatIdx).m_Nickname;
            if (string.IsNullOrEmpty(nickname))
                return false;
            for (var i = 0; i < PlayerCount; i++)
            {
                //这个检测不要检测座位号一样的，虽然没有，但可能导致判断失败
                if (i != serverSeatIdx && nickname == getPlayerInfoBySeatIdx(i).m_Nickname)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Instance shortcut that passes its arguments to the static builder.
        /// </summary>
        public NextGameModel GetNextGameModel(bool show, Action<bool> onNextGame, bool skipBalance = false, bool finalFriendGame = false) =>
            BuildNextGameModel(show, onNextGame, skipBalance, finalFriendGame);
        public static NextGameModel BuildNextGameModel(
            bool show, Action<bool> onNextGame, bool skipBalance = false, bool finalFriendGame = false)
        {
            try
            {
                if (!show)
                    return new NextGameModel { show = false };

                JumpGameEvent jumpGameEvent = App.GameHyperlinkOpener.CurrentJumpGameEvent;
                if (jumpGameEvent != null && jumpGameEvent.Status == DoStatus.Todo)
                {
                    return new NextGameModel
                    {
                        show = true,
                        willQueueNext = false,
                        onClick = onNextGame,
                        txtBtn = "立刻去",
                        txtTips = "正在传送至",
                        txtHighlightTips = "\"" + ExtendServerGameType.ToFriendlyName(jumpGameEvent.GameHyperlink) + "\"",
                    };
                }
                // finalFriendGame takes precedence over skipBalance: it switches to the
                // total-score button, turns off queueing and picks its own tip. skipBalance alone
                // picks the other tip, and neither flag leaves the tip null.
                return new NextGameModel
                {
                    show = true,
                    showRocket = App.GameEntrance.IsGlobalQueueMode,
                    willQueueNext = !finalFriendGame,
                    onClick = onNextGame,
                    txtBtn = finalFriendGame ? "总成绩" : "下一局",
                    txtTips = finalFriendGame ? "跳过本局结算，查看总成绩" : skipBalance ? "跳过结算，再来一局" : null,
                };
            }
            catch (Exception e)
            {
                // Any failure is logged and the button is hidden.
                DebugWrapper.LogException(e);
                return new NextGameModel { show = false };
            }
        }

        public bool playerExit(int seatIdx)
        {
            // Removes only the mapping; the record stays in the list, so a later join under the
            // same name reuses it. Returns whether the seat was mapped.
            return m_JoinedPlayerIdxsDic.Remove(seatIdx);
        }

        public bool playerChangeSeatIdx(int oldSeatIdx, int newSeatIdx)
        {
            // If both seats are mapped, their list positions are swapped; if only the old one is,
            // the mapping moves; if the old one is not mapped, nothing changes. Example: {0:5,
            // 1:2} changed from 0 to 1 becomes {0:2, 1:5}. The result is false in every branch.
            if (m_JoinedPlayerIdxsDic.ContainsKey(oldSeatIdx))
            {
                if (m_JoinedPlayerIdxsDic.ContainsKey(newSeatIdx))
                {
                    int oldV = m_JoinedPlayerIdxsDic[oldSeatIdx];
                    int newV = m_JoinedPlayerIdxsDic[newSeatIdx];
                    m_JoinedPlayerIdxsDic[oldSeatIdx] = newV;
                    m_JoinedPlayerIdxsDic[newSeatIdx] = oldV;
                }
                else
                {
                    int v = m_JoinedPlayerIdxsDic[oldSeatIdx];
                    m_JoinedPlayerIdxsDic.Remove(oldSeatIdx);
                    m_JoinedPlayerIdxsDic[newSeatIdx] = v;
                }
            }
            return false;
        }

        public void clearOtherPlayersInRoom()
        {
            m_JoinedPlayerIdxsDic.Clear();
            // If selfName is not in the list, indexOf gives -1 and that value is what gets stored
            // for the local seat.
            var selfIdx = m_UserList.indexOf(selfName);
            m_JoinedPlayerIdxsDic.Add(m_SeatIdx, selfIdx);
        }

        public int updatePlayerBaseInfo(GameUserInfoMsg msg)
        {
            // Adds or updates a record by username and returns its list position. It does not
            // touch the seat table.
            int newUserIdx = m_UserList.indexOf(msg.username);
            if (newUserIdx == -1)
            {
                TCharacterBase selfBase = new TCharacterBase
                {
                    m_Name = msg.username
                };
                TGameRoomCharacter pNewUserWithinValidInfo = createUserWithBaseInfo(selfBase);
                pNewUserWithinValidInfo.UpdateByGameUserInfoMsg(msg);
                return m_UserList.add(pNewUserWithinValidInfo);
            }
            m_UserList[newUserIdx].UpdateByGameUserInfoMsg(msg);
            return newUserIdx;
        }

        /// <summary>
        /// 是否是观战玩家。非有效座位属于观战玩家
        /// </summary>
        public bool getIsViewer(int seatIndex)
        {
            return !getIsOnTableSeat(seatIndex);
        }

        public bool getIsOnTableSeat(int seatIndex)
        {
            // Seat -1 and any index at or above PlayerCount count as viewer positions.
            return seatIndex >= 0 && seatIndex < PlayerCount;
        }

        //房间自身属性
        public bool isViewer => getIsViewer(m_SeatIdx);

        /// <summary>
        /// 自己是否在托管中 true:托管中 false:非托管. 条件: 不是观战 and 未处于准备阶段
        /// </summary>
        public bool isInDelegate
        {
            get
            {
                // The server auto-play flag is read only for a seated player while the game is
                // running.
                if (!isViewer && m_GameStarted)
                {
                    TGameRoomCharacter user = self;
                    if (user != null)
                    {
                        return user.m_IsInSvrDelegate;
                    }
                }

                return false;
            }
        }

        public string selfName { get; private set; }

        public TGameServerBase serverInfo { get; private set; }

        //货币类型
        public TMoneyType moneyType => serverInfo.m_MoneyType;

        //已加入房间的玩家数
        public int joinedPlayerCount
        {
            get
            {
                int nCount = 0;
                // Counts mapped seats whose record reports IsValid, including placeholder records
                // that seat lookups have registered, if IsValid holds for them.
                foreach (int nIdx in m_JoinedPlayerIdxsDic.Values)
                {
                    if (getPlayerInfoByIdx(nIdx).IsValid)
                    {
                        nCount++;
                    }
                }
                return nCount;
            }
        }

        public string[] GetAllPlayersName
        {
            get
            {
                // One name per table seat, taken from the seat lookup. Empty seats give a blank
                // record's name and get registered as a side effect.
                int ct = PlayerCount;
                var ns = new string[ct];
                for (int i = 0; i < ct; i++)
                {
                    ns[i] = getPlayerInfoBySeatIdx(i).m_Name;
                }
                return ns;
            }
        }

        //获取除自己外其他玩家的名字
        public string[] otherUsersName => Array.FindAll(
            Array.ConvertAll(m_UserList.m_List.ToArray(), (TCharacterBase user) => user.m_Name),
            (string name) => (name != selfName) && !string.IsNullOrEmpty(name)
        );

        //获取除自己并且不是观战的玩家的名字
        public string[] otherNotViewerUserNames => Array.FindAll(
            GetAllPlayersName,
            (string name) => (name != selfName) && !string.IsNullOrEmpty(name)
        );

        //返回自己的信息
        public TGameRoomCharacter self => getPlayerInfoBySeatIdx(m_SeatIdx);

        /// <summary>
        /// The default is an empty tip; subclasses override it.
        /// </summary>
        public virtual string CountdownTip => string.Empty;

        public TSeatType CurrentPokerCountdownSeatType
        {
            get => _currentPokerCountdownSeatType;
            set => _currentPokerCountdownSeatType = value;
        }

        /// <summary>
        /// 玩家相对索引转换成玩家协议层玩家索引
        /// </summary>
        public virtual TSeatType SeatIndexToSeatType(int seatIndex) => GameImport.getSeatTypeBySeatIdx(seatIndex, m_SeatIdx);

        /// <summary>
        /// Goes through the seat lookup, so an empty seat yields a blank record's voice info.
        /// </summary>
        public PlayerVoiceInfo GetVoiceInfo(int seatIndex) => getPlayerInfoBySeatIdx(seatIndex).VoiceInfo;

        /// <summary>
        /// Every table-seat range check in this class uses this bound.
        /// </summary>
        public int PlayerCount => TOnlineGameInfos.instance().minPlayerCount;

        //构造函数
        public RoomCommDataBase()
        {

        }

        public static PlayerSeatModel GetRoomSeatModel()
        {
            return TableUtils.OldGameSeatModel;
        }

        /// <summary>
        /// The null check never fires, because the seat lookup always returns a record. Empty table
        /// seats get registered blanks here.
        /// </summary>
        public void ResetDelegatePlaying()
        {
            for (int i = 0; i < this.PlayerCount; i++)
            {
                var user = this.getPlayerInfoBySeatIdx(i);
                if (user != null)
                {
                    user.m_IsInSvrDelegate = false;
                }
            }
        }
        
        /// <summary>
        /// Calls to this method are dropped unless UNITY_EDITOR is defined. It logs every seat
        /// whose stored position no longer points into the player list, together with the caller's
        /// name.
        /// </summary>
        [Conditional("UNITY_EDITOR")]
        public void CheckPlayerStore([CallerMemberName]string caller = null)
        {
            foreach (var pair in this.m_JoinedPlayerIdxsDic)
            {
                if (getPlayerInfoByIdx(pair.Value) == null)
                {
                    DebugWrapper.LogError($"invalid!!! seat={pair.Key}, idx={pair.Value}, caller={caller}, idxsDic={Formatter.Format(m_JoinedPlayerIdxsDic, ": ", ", ")}, userList={m_UserList.PrintInfo()}");
                }
            }
        }
    }
}
