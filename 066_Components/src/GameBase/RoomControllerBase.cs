using Nornerio.Bamboo;
using Nornerio.Bamboo.PubSub;
using AppIntegrated;
using Common;
using Common.GameModel;
using static Common.GameModelEvents;
using Components;
using Components.Activity.Share;
using static Components.Chat.Responses;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.GameModel.Flag;
using Common.GameModel.View;
using UniRx;
using UnityEngine;
using PokerGames.SDH.Room.View.SwitchByGameType;
using Components.Avatar;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.User;
using Nornerio.ClojureTool;
using Components.Test;
using Nornerio.CoreData.StoredItem;
using Components.ResourceDatabase;
using Components.Topic;
using Components.Topic.Game;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Components.Game;
using Components.Game.View;
using Components.PerspectiveBalance;
using Components.Balance;
using Components.HurryUp;
using Components.View;
using Components.UI.Money;
using Nornerio.CoreData;
using Components.Cinematics;
using Components.UI.Help;

namespace GameBase
{
    public abstract class RoomControllerBase
    {
        /// <summary>
        /// Room state read and written by every handler. It is null until initCommData runs. The
        /// property getters further down return defaults while it is null, but the handlers
        /// dereference it directly.
        /// </summary>
        protected RoomCommDataBase m_CommDataBase;
        /// 记录游戏开始的时间，用于统计游戏时间
        protected float m_gameStartTime;

        /// <summary>
        /// Overwritten by requireExitGameRoom, and by didReceiveRequestExitRoom when the server
        /// asks for it. It is read only when an exit message for the player's own seat reaches
        /// didReceivePlayerExitRoom.
        /// </summary>
        protected ExitHallAction m_exitAction = ExitHallAction.ToHome; // 存储退出游戏的行为,0:回到大厅;1:返回房间位置;2:返回房型选择界面;3:切换房间选择界面;4:快速开始界面
        /// <summary>
        /// When a subclass returns true, every in-range countdown entry goes through
        /// ProcessOldCountdownMsg before elapsed time is subtracted.
        /// </summary>
        protected virtual bool IsOldServer => false;

        /// <summary>
        /// Built in init from the Subscribe iterator and disposed in destroy. Calling destroy
        /// before init finds it null.
        /// </summary>
        private CompositeDisposable _disposables;

        /// <summary>
        /// 使用该方法时参考 RefreshUserViewOnReceiveMsg 方法进行自定义，从而更好的解耦
        /// </summary>
        public Action<ViewModel> pushToView;
        /// <summary>
        /// Awaitable counterpart of pushToView, set by the owner. No code in this class calls it.
        /// </summary>
        public Func<object, Task> PushToViewAwaitable;
        /// <summary>
        /// Receives model-side events such as EnterRoomOther, ExitRoom and trash-talk data. Some
        /// calls use ?. and others invoke it directly, so it must be set before join, exit or
        /// comeback messages arrive.
        /// </summary>
        public Action<object> PushToModel;
        /// <summary>
        /// 不统一的处理方式我们仍然提供一个 PushToComm 的方法，但是要命名为 PushToComm
        /// </summary>
        public Action<object> PushToComm;
        public Func<List<string>, bool> PushToCommRaw;
        /// <summary>
        /// Invoked by GameFinish after ResetGameView has run.
        /// </summary>
        public Action OnBalanceFinish;
        /// <summary>
        /// Used as the return-button action of the second balance screen when no onEnd callback is
        /// given.
        /// </summary>
        public Action ReturnToHome;
        /// <summary>
        /// Invoked by FastStartNextGame after the view reset and before the analytics call.
        /// </summary>
        public Action StartNextGame;
        /// <summary>
        /// Invoked only from the skip callback that BuildBalance2Model publishes.
        /// </summary>
        public Action ShowSimpleBalance;
        /// <summary>
        /// Shown by NextGameInBalance instead of starting another game when LastFriendGame is true.
        /// </summary>
        public Action ShowFinalGameScoreView;
        /// <summary>
        /// Called by ExitServer with the destination chosen for leaving the server.
        /// </summary>
        public Action<ExitHallAction> OnExitServer;
        /// <summary>
        /// Sound tags played by OnShowBalance1.
        /// </summary>
        private readonly string[] Balance1WinAudioTags = new []{"sound-kua-zhuang"};

        /// <summary>
        /// Supplies one row per seat for the second balance screen. BuildBalance2Model searches
        /// these rows for the one marked as self to choose the win or lose sound.
        /// </summary>
        protected abstract List<PlayerBalanceSecondModel> getPlayerBalanceSecondModels();

        /// <summary>
        /// Called by GameFinish and FastStartNextGame before control passes to the owner callbacks.
        /// </summary>
        protected abstract void ResetGameView();

        /// <summary>
        /// Wraps the message in a ViewModel in blocking mode. Chat and trash talk use the overload
        /// below with false instead.
        /// </summary>
        public void PushToView(object msg)
        {
            pushToView(new ViewModel { modelData = msg, isBlockMode = true });
        }

        public void PushToView(object msg, bool isBlockMode)
        {
            pushToView(new ViewModel { modelData = msg, isBlockMode = isBlockMode });
        }

        [Obsolete("选择使用 PushToView 或 PushToComm")]
        protected void PushMsgToSendQueue(object Msg)
        {
            // The message is forwarded only when both pushToView and PushToComm are set, and then
            // the same object goes to both. If either is missing, the message is dropped without
            // notice.
            if(pushToView != null && PushToComm != null)
            {
                PushToView(Msg);
                PushToComm(Msg);
                return;
            }
        }
        
        public virtual void init(bool isSingleGame)
        {
            // Tells the view which game layout to use, based on the parsed game sign. It then
            // opens the topic subscription and registers for status changes, both of which destroy
            // must undo.
            PushToView(new SwitchByGameTypeModel { GameType = GameSigns.Parse(AppController.GameSign) });
            _disposables = new CompositeDisposable(Subscribe(App.Topics));
            App.database.OnAppStatusChanged += OnGameStatusChanged;
        }

        public virtual void destroy()
        {
            _disposables.Dispose();
            // Removes the same handler that init added, so a destroyed controller no longer
            // flushes queued append-balance models.
            App.database.OnAppStatusChanged -= OnGameStatusChanged;
        }

        public virtual void onGameStarted(TGameStartMsg msg)
        {
        }

        public void initCommData(RoomCommDataBase data, HallCommDataBase refHallData = null)
        {
            // Room data is linked to hall data only when both arguments are present. A null data
            // argument still replaces m_CommDataBase.
            if (data != null && refHallData != null)
            {
                data.initWithHallDataBase(refHallData);
            }

            m_CommDataBase = data;
        }

        public void didReceiveGameId(TGameIdMsg msg, long receiveTimeTicks)
        {
            // The game id is stored in all cases. ReceiveAppendBalance later compares it with
            // AppendBalance.GameId to decide whether to queue or show a popup.
            m_CommDataBase.m_GameID = msg.gameId;
            if (!AppController.Instance.IsReplay)
            {
                return;
            }

            // Only in replay: preloads the voice resources for every seat below PlayerCount, using
            // each seat's sex and region.
            for (int i = 0; i < m_CommDataBase.PlayerCount; i++)
            {
                var voice = m_CommDataBase.GetVoiceInfo(i);
                VoiceResourceManager.PreloadVoiceResource(VoiceResourceManager.ToSexTag(voice.sex), voice.region.regionID);
            }
        }

        public void didReceivePlayerMoneyChange(TPlayerMoneyChangeMsg msg, long receiveTimeTicks)
        {
            TGameRoomCharacter player = m_CommDataBase.getPlayerInfoByName(msg.userName);

            if (player != null)
            {
                // Chip rooms store the new value on the player and zero the won-chip tally. Coin
                // rooms leave the record unchanged. In both cases the player's Playing model is
                // pushed again.
                if (m_CommDataBase.moneyType == TMoneyType.mtChip)
                {
                    player.SetWuxingInGame(msg.newValue);
                    player.m_WonChip = 0;
                }
                else if (m_CommDataBase.moneyType == TMoneyType.mtCoins)
                {
                    //Do nothing...
                }
                int idx = m_CommDataBase.getSeatIdx(player.m_Name);
                PushToView(m_CommDataBase.GetPlayerModel(idx, PlayerModel.Status.Playing));
            }
        }

        //玩家用户信息变化
        public void didReceiveUpdatePlayerBaseInfo(TUpdatePlayerBaseInfoMsg msg, long receiveTimeTicks)
        {
            m_CommDataBase.updatePlayerBaseInfo(msg.Character);
            RefreshUserViewOnReceiveMsg(msg);
        }

        public virtual void RefreshUserViewOnReceiveMsg(TUpdatePlayerBaseInfoMsg msg)
        {
            // getSeatIdx gives -1 for an unknown name. Unknown players and viewers get no Joined
            // model.
            int playerSeatIdx = m_CommDataBase.getSeatIdx(msg.Character.username);
            if (playerSeatIdx != -1 && !m_CommDataBase.getIsViewer(playerSeatIdx))
            {
                PushToView(m_CommDataBase.GetPlayerModel(playerSeatIdx, PlayerModel.Status.Joined));
            }
        }

        public void didReceivePlayerConsortiaInfo(TUpdatePlayerConsortiaMsg msg, long receiveTimeTicks)
        {
            TGameRoomCharacter user = m_CommDataBase.getPlayerInfoByName(msg.userName);
            // Consortia updates for names that are not in the room are ignored.
            if (user is null)
            {
                return;
            }

            user.SetConsortiaInfoInGame(msg.ConsortiaInfo);
        }

        //总操作时间累计值
        public void didReceiveTotalOperationTime(TUpdateTotalOperationTimeMsg msg, long receiveTimeTicks)
        {
            m_CommDataBase.m_Ms_TotalOperationTime = msg.TotalOperationTime;
        }

        //游戏中的换位
        public void didReceiveChangeSeat(TChangeSeatMsg msg, long receiveTimeTicks)
        {
            // If the moved player is the local player, the stored own seat index is updated first.
            // The player record then moves seats, and every seat's model is pushed again.
            if (msg.oldSeatIndex == m_CommDataBase.m_SeatIdx)
            {
                m_CommDataBase.m_SeatIdx = msg.newSeatIndex;
            }

            m_CommDataBase.playerChangeSeatIdx(msg.oldSeatIndex, msg.newSeatIndex);
            processUpdateAllUserInfos();
        }

        protected virtual void processUpdateAllUserInfos()
        {
            // Loops over seats 0 to minPlayerCount-1 from the online game info, not over
            // PlayerCount. For example, a minimum of 4 refreshes seats 0 through 3.
            for (int seatIdx = 0; seatIdx < TOnlineGameInfos.instance().minPlayerCount; seatIdx++)
            {
                PushToView(m_CommDataBase.GetPlayerModel(seatIdx, PlayerModel.Status.Joined));
            }
        }

        public void updateRemainOperationTimeInfo(TUpdateRemainOperationTimeMsg msg, long receiveTimeTicks)
        {
            // Seat indexes outside the range 0 to minPlayerCount-1 are dropped before any lookup.
            if (msg.SeatIndex < 0 || msg.SeatIndex >= TOnlineGameInfos.instance().minPlayerCount)
            {
                return;
            }

            TGameRoomCharacter tplayer = m_CommDataBase.getPlayerInfoBySeatIdx(msg.SeatIndex);
            if (tplayer != null)
            {
                // Stores the remaining bank time on the player record, where
                // ProcessOldCountdownMsg reads it later, then forwards the message.
                tplayer.m_RemainOperationTime = msg.RemainTimeMs;
                PushMsgToSendQueue(msg);
            }
        }

        public virtual void didReceiveUpdateAllPlayerCountdown(TUpdateAllPlayerCountdownMsg msg, long receiveTimeTicks)
        {
            // Milliseconds between receipt and now, subtracted from each countdown to account for
            // the delay. For example, a 15000 ms countdown received 300 ms ago becomes 14700. A
            // 200 ms countdown would go negative and is clamped to 0.
            int msElapsed = (int)SysImport.ticksRoundToMilliseconds(DateTime.Now.Ticks - receiveTimeTicks);

            for (int i = 0; i < msg.Countdowns.Length; i++)
            {
                TUpdatePlayerCountdownMsg cd = msg.Countdowns[i];
                if (cd.SeatIndex < 0 || cd.SeatIndex >= TOnlineGameInfos.instance().minPlayerCount)
                {
                    continue;
                }

                // The old-server conversion runs before the UsedBank check. Bank-time entries
                // therefore still reduce the player's stored bank time, even though they are
                // skipped and not forwarded.
                if (IsOldServer)
                {
                    ProcessOldCountdownMsg(ref cd);
                }
                if (cd.UsedBank)
                {
                    continue;
                }
                cd.CountdownTimeMs -= msElapsed;
                if (cd.CountdownTimeMs < 0)
                {
                    cd.CountdownTimeMs = 0;
                }
                // The adjusted entry is written back into the array and then forwarded on its own.
                msg.Countdowns[i] = cd;
                PushMsgToSendQueue(cd);
            }
        }

        /// <summary>
        /// 达达服务器的一个消息中要同时包含启用时间银行时的剩余银行时间和倒计时秒数，客户端需要进行适配
        /// </summary>
        /// <param name="msg"></param>
        protected void ProcessOldCountdownMsg(ref TUpdatePlayerCountdownMsg msg)
        {
            TGameRoomCharacter tplayer = m_CommDataBase.getPlayerInfoBySeatIdx(msg.SeatIndex);
            if (tplayer is null)
            {
                return;
            }

            // While the bank is in use, the countdown is deducted from the stored bank time, with
            // a floor of 0. For example, 20000 - 5000 leaves 15000.
            if (msg.UsedBank)
            {
                tplayer.m_RemainOperationTime -= msg.CountdownTimeMs;
                if (tplayer.m_RemainOperationTime < 0)
                {
                    tplayer.m_RemainOperationTime = 0;
                }
            }
            else if (msg.CountdownTimeMs > 0)
            {
                // Otherwise the stored bank time, capped at msTimeBankSpan, is added to the
                // countdown. For example, a 10000 ms countdown with 40000 banked and a span of
                // 30000 becomes 40000. A countdown of zero or less is left unchanged.
                int timeBankSpan = TOnlineGameInfos.instance().msTimeBankSpan; //时间银行默认上限
                int remainTime = tplayer.m_RemainOperationTime;
                if (remainTime > timeBankSpan)
                {
                    remainTime = timeBankSpan;
                }
                msg.CountdownTimeMs += remainTime;
            }
        }

        public void didReceiveChat(ChatInRoom info, long receiveTimeTicks)
        {
            // Only the inner chat payload is used. processChat resolves seats and separates trash
            // talk from text chat.
            processChat(info.info);
        }
        
        public virtual void didReceivePlayerJoinRoom(TPlayerJoinRoomMsg msg, long receiveTimeTicks)
        {
            m_CommDataBase.getPlayerInfoBySeatIdx(m_CommDataBase.m_SeatIdx);
        
            // A join message carrying the local user's name, with a room name that differs
            // case-insensitively or a seat that differs from the stored one, means the local
            // player was moved. Room and seat data are then reset before the join is recorded.
            if (!SysImport.strIsEqualIgnoreCase(msg.roomName, m_CommDataBase.m_RoomName)
                || msg.seatIndex != selfSeatIdx)
            {
                if (SysImport.strIsEqualIgnoreCase(msg.userName, m_CommDataBase.selfName))
                {
                    //自己切换房间
                    changePlayerRoomInfo(msg.roomName, msg.seatIndex, receiveTimeTicks);
                }
            }
        
            // Records the occupant, then its ready flag. It pushes ready and normal-state commands
            // and the Joined model, then sends EnterRoomOther to the model side.
            m_CommDataBase.playerJoined(msg.seatIndex, msg.userName);
            m_CommDataBase.getPlayerInfoByName(msg.userName).m_Ready = msg.isReady;
            PushMsgToSendQueue(new TPlayerReadyViewCmd()
            {
                SeatIndex = msg.seatIndex,
                IsReady = msg.isReady,
            });
            PushMsgToSendQueue(new TPlayerStateChangeViewCmd()
            {
                SeatIndex = msg.seatIndex,
                State = TUserState.dtNormal,
            });

            PushToView(m_CommDataBase.GetPlayerModel(msg.seatIndex, PlayerModel.Status.Joined));
            
            PushToModel(new EnterRoomOther()
            {
                RoomName = m_CommDataBase.m_RoomName,
                IsFriendGame = m_CommDataBase.isFriendGame,
                IsInHistory = m_CommDataBase.m_IsInGameHistroy,
                SeatIndex = msg.seatIndex,
            });
        }

        protected void changePlayerRoomInfo(string newRoomName, int seatIdx, long receivedTimeTicks)
        {
            // Other players are cleared and the game restarted before the new room name and seat
            // are stored. The local record then moves from the old seat to the new one.
            m_CommDataBase.clearOtherPlayersInRoom();
            m_CommDataBase.restartGame();

            var oldRoomName = m_CommDataBase.m_RoomName;
            m_CommDataBase.m_RoomName = newRoomName;

            int oldIndex = m_CommDataBase.m_SeatIdx;
            int newIndex = seatIdx;
            m_CommDataBase.m_SeatIdx = newIndex;
            m_CommDataBase.playerChangeSeatIdx(oldIndex, newIndex);

            // The change-room command reaches the view and model only when the room name really
            // changed. A seat-only move within the same room emits nothing here.
            if (!SysImport.strIsEqualIgnoreCase(oldRoomName, newRoomName))
            {
                var tChangeRoomViewCmd = new TChangeRoomViewCmd
                {
                    ServerName = m_CommDataBase.serverInfo.m_ServerName,
                    Multiply = m_CommDataBase.serverInfo.m_Multiple,
                    RoomName = newRoomName
                };
                PushMsgToSendQueue(tChangeRoomViewCmd);
                PushToModel?.Invoke(tChangeRoomViewCmd);
            }
        }

        public virtual void didReceivePlayerExitRoom(TPlayerExitRoomMsg msg, long receiveTimeTicks)
        {
            // The exit counts as the local player's own when its seat equals the stored own seat.
            bool bSelf = (msg.SeatIndex == m_CommDataBase.m_SeatIdx);

            var exit = new ExitRoom
            {
                RoomName = m_CommDataBase.m_RoomName,
                IsFriendGame = m_CommDataBase.isFriendGame,
                IsInHistory = m_CommDataBase.m_IsInGameHistroy,
                SeatIndex = msg.SeatIndex
            };
            // The model is notified of every exit, the local player's or another's, before any
            // view update.
            PushToModel(exit);

            if (bSelf)
            {
                //玩家主动退出房间
                for (int i = 0; i < m_CommDataBase.PlayerCount; ++i)
                {
                    // On the local player's own exit, every seat's model becomes Quitted and its
                    // record is removed, except the seat that maps to the stBottom view position.
                    if (m_CommDataBase.SeatIndexToSeatType(i) == TSeatType.stBottom)
                    {
                        continue;
                    }
                    PushToView(m_CommDataBase.GetPlayerModel(i, PlayerModel.Status.Quitted));
                    m_CommDataBase.playerExit(i);
                }

                // In friend games all ready markers are cleared.
                if (m_CommDataBase.isFriendGame)
                {
                    PushMsgToSendQueue(new PlayerReadyView.Model { Clear = true });
                }

                // A subclass returning true keeps the room open. Otherwise the stored m_exitAction
                // picks where the app returns to.
                if (DontQuitOnExitMsg())
                {
                    return;
                }
                ExitServer(m_exitAction);
            }
            else
            {
                //玩家被服务器踢出
                PushToView(m_CommDataBase.GetPlayerModel(msg.SeatIndex, PlayerModel.Status.Quitted));
                m_CommDataBase.playerExit(msg.SeatIndex);
                // In friend games the ready marker is reset only for seats below PlayerCount,
                // using the seat type mapped from the server seat.
                if (m_CommDataBase.isFriendGame && msg.SeatIndex < m_CommDataBase.PlayerCount)
                {
                    PushMsgToSendQueue(new PlayerReadyView.Model { Ready = false, SeatType = (int)m_CommDataBase.SeatIndexToSeatType(msg.SeatIndex) });
                }
            }
        }
        
        /// <summary>
        /// 退出服务器
        /// </summary>
        /// <param name="exitAction"> 退出服务器后的回退位置:0:回到大厅;1:返回房间;2:返回房型选择;3:切换房间;4:快速开始游戏;</param>
        protected void ExitServer(ExitHallAction exitAction) =>  OnExitServer(exitAction);

        /// <summary>
        /// 对于好友游戏来说，玩家杀后台导致的超时踢出也会收到这条消息，为了实现退出的断线重连的功能，
        /// 子类可以Override这个方法保证玩家杀后台后不会退出游戏
        /// </summary>
        /// <returns></returns>
        protected virtual bool DontQuitOnExitMsg()
        {
            // The default is false, so every exit of the local player's own seat leaves the
            // server.
            return false;
        }

        public void didReceiveRequestExitRoom(TRequestExitRoomMsg msg, long receiveTimeTicks)
        {
            // The exit action is replaced only when the message says so. Otherwise the previously
            // stored action stays.
            if (msg.OverrideExitAction)
            {
                m_exitAction = msg.Action; // 存储退出游戏的行为
            }
        }

        public void didReceiveBindingReturnGoldInfo(TBindingReturnGoldInfo returnInfo, long receiveTimeTicks)
        {
            PushMsgToSendQueue(returnInfo);
        }

        public void didReceiveWaitingToStartGame(TWaitingGameStartMsg msg, long receiveTimeTicks)
        {
            PushMsgToSendQueue(msg);
        }
        
        //转房间消息
        public virtual void didReceiveChangeRoom(TChangeRoomMsg msg, long receiveTimeTicks)
        {
            // Same reset sequence as changePlayerRoomInfo, but here a system chat line and the
            // change-room command are always produced. The old name is read before it is
            // overwritten, so the chat text can show both names.
            m_CommDataBase.clearOtherPlayersInRoom();
            m_CommDataBase.restartGame();

            var oldRoomName = m_CommDataBase.m_RoomName;
            var newRoomName = msg.RoomName;
            m_CommDataBase.m_RoomName = newRoomName;

            int oldIndex = m_CommDataBase.m_SeatIdx;
            int newIndex = msg.SeatIndex;
            m_CommDataBase.m_SeatIdx = newIndex;
            m_CommDataBase.playerChangeSeatIdx(oldIndex, newIndex);
            processChat(new TChatInfo
            {
                m_Content = string.Format(GameMsgBase.csChangeRoomDesc, oldRoomName, newRoomName),
                m_Type = TChatType.ctSystem,
                m_ReceivedTimeTicks = receiveTimeTicks,
            });

            var tChangeRoomViewCmd = new TChangeRoomViewCmd
            {
                ServerName = m_CommDataBase.serverInfo.m_ServerName,
                Multiply = m_CommDataBase.serverInfo.m_Multiple,
                RoomName = newRoomName
            };
            PushMsgToSendQueue(tChangeRoomViewCmd);
            PushToModel?.Invoke(tChangeRoomViewCmd);
        }

        public virtual void didReceiveGameHistory(TGameHistoryMsg msg, long receiveTimeTicks)
        {
            // This history flag feeds EnterRoomOther, ExitRoom, the start command, GameContext and
            // analytics.
            m_CommDataBase.m_IsInGameHistroy = msg.IsInHistory;
            PushMsgToSendQueue(msg);
        }

        public void pushDataList(List<string> dataLst, long timeTicks)
        {
        }

        public virtual void updateActivePlayer(TUpdateActivePlayerMsg msg, long receiveTimeTicks)
        {
        }

        protected void OutCardSelectHook(int serverSeatIndex, bool canForceOut = false)
        {
        }

        protected void UserReqOutCardHook()
        {
        }

        protected void OutCardHook(int serverSeatIndex, bool isOutForOther = false)
        {
        }

        protected void PassCardHook(int serverSeatIndex, bool isOutForOther = false)
        {
        }

        public virtual void didReceiveGuideMessage(TGuideMessage guideMessage, long receiveTimeTicks)
        {
            PushMsgToSendQueue(guideMessage);
        }

        public virtual void didReceivePlayerReady(TPlayerReadyMsg msg, long receiveTimeTicks)
        {
            // The ready flag is set only when the seat has a record. A missing record still gets
            // the commands below, with IsReady false.
            TGameRoomCharacter raplyer = m_CommDataBase.getPlayerInfoBySeatIdx(msg.SeatIndex);
            if (raplyer != null)
            {
                raplyer.m_Ready = true;
            }

            if (m_CommDataBase.isFriendGame)
            {
                if (msg.SeatIndex < m_CommDataBase.PlayerCount)
                {
                    // Friend-game ready marker for seats below PlayerCount. It shows as ready only
                    // while the status is not PlayingGame. OnReady plays the requested gesture on
                    // the avatar at that seat type when the avatar is valid.
                    PushMsgToSendQueue(new PlayerReadyView.Model
                    {
                        Ready = App.database.CurrentGameStatus != Components.DataCenter.GameStatus.PlayingGame,
                        SeatType = (int)m_CommDataBase.SeatIndexToSeatType(msg.SeatIndex),
                        OnReady = (seatType, avatarGesture, key) =>
                        {
                            var avatar = RoomPlayerAvatar.GetInstance(false).Avatars[seatType];
                            if (avatar != null && avatar.isValid)
                            {
                                avatar.anim.PlayGesture(avatarGesture, key, true);
                            }
                        },
                    });
                }

                // When the local player becomes ready, the start/queue view is hidden.
                if (msg.SeatIndex == m_CommDataBase.m_SeatIdx)
                {
                    //主玩家
                    PushToView(new StartOrQueueView.Model { mode = StartOrQueueView.Mode.Hide });
                }
            }
            PushMsgToSendQueue(new TPlayerReadyViewCmd
            {
                SeatIndex = msg.SeatIndex,
                IsReady = raplyer != null && raplyer.m_Ready
            });
            // A zero countdown without bank use clears that seat's timer once the player is ready.
            PushMsgToSendQueue(new TUpdatePlayerCountdownMsg()
            {
                SeatIndex = msg.SeatIndex,
                CountdownTimeMs = 0,
                UsedBank = false,
            });
        }

        public virtual void didReceivePlayerUpgrade(TPlayerUpgradeMsg msg, long receiveTimeTicks)
        {
            TGameRoomCharacter player = m_CommDataBase.getPlayerInfoByName(msg.userName);
            if (player != null)
            {
                // Only the grade is stored; no view update follows.
                player.m_UpgradeInfo = msg.newGrade;
            }
        }

        public virtual void didReceivePlayerRunaway(TPlayerRunawayMsg msg, long receiveTimeTicks)
        {
            TGameRoomCharacter player = m_CommDataBase.getPlayerInfoBySeatIdx(msg.SeatIndex);
            // >>>>>>>>无论ViewCmd断线重连是否会补发，正常的下一局断线重连其它玩家都会丢失ViewCmd<<<<<<<<
            // 重连不会更新断线玩家状态，在此处判断
            if (player != null && !SysImport.strIsEqualIgnoreCase(player.m_Name, m_CommDataBase.selfName))
            {
                player.m_State = msg.State;
                PushMsgToSendQueue(new TPlayerStateChangeViewCmd
                {
                    SeatIndex = msg.SeatIndex,
                    State = msg.State
                });
            }
            // Status flags for all seats are rebuilt even when the runaway seat is the local
            // player's or has no record.
            UpdatePlayerStatusFlags();
        }

        public virtual void didReceivePlayerComeback(TPlayerComebackMsg msg, long receiveTimeTicks)
        {
            m_CommDataBase.playerJoined(msg.SeatIndex, msg.UserName);
            // Viewers are registered but get no state command or Joined model.
            if (!m_CommDataBase.getIsViewer(msg.SeatIndex))
            {
                var c = (TGameRoomCharacter)m_CommDataBase.getPlayerInfoBySeatIdx(msg.SeatIndex).deepCopy();
                PushMsgToSendQueue(new TPlayerStateChangeViewCmd
                {
                    SeatIndex = msg.SeatIndex,
                    State = TUserState.dtNormal
                });

                PushToView(m_CommDataBase.GetPlayerModel(msg.SeatIndex, PlayerModel.Status.Joined));
            }

            UpdatePlayerStatusFlags();

            PushToModel(new EnterRoomOther
            {
                RoomName = m_CommDataBase.m_RoomName,
                IsFriendGame = m_CommDataBase.isFriendGame,
                IsInHistory = m_CommDataBase.m_IsInGameHistroy,
                SeatIndex = msg.SeatIndex
            }); //广播事件到GameModel
        }

        public virtual void didReceiveGameStarted(TGameStartMsg msg, long receiveTimeTicks)
        {
            // Unfreezes the money display, then copies the start parameters into the room data.
            // isFriendGame is taken from this message and later drives LastFriendGame and the
            // ready views.
            PushToView(new FreezeSelfMoneyView.Model { freeze = false });
            m_CommDataBase.m_GameStarted = true;
            m_CommDataBase.m_MakerSeatIdx = msg.MakerSeatIdx;
            m_CommDataBase.m_MsMaxBetTime = msg.MsMaxBetTime;
            m_CommDataBase.m_MsMaxPlayingCardTime = msg.MsMaxPlayingCardTime;
            m_CommDataBase.m_MsOverTime = msg.MsOverTime;
            m_CommDataBase.m_Round = msg.Round;
            m_CommDataBase.m_MaxRound = msg.MaxRound;
            m_CommDataBase.isFriendGame = msg.IsFriendGame;

            PushMsgToSendQueue(new TGameStartViewCmd
            {
                DealerSeatIndex = msg.MakerSeatIdx,
                ServerId = m_CommDataBase.serverInfo.m_ServerId,
                IsInHistory = m_CommDataBase.m_IsInGameHistroy
            });

            // Analytics are skipped in replay. The start time, Time.time in seconds, is kept for
            // RecordGameTime.
            if (!AppController.Instance.IsReplay)
            {
                GAImportRoom.StartGame(m_CommDataBase.serverInfo.safeId, m_CommDataBase.m_IsInGameHistroy);
            }
            m_gameStartTime = Time.time;
        }

        public virtual void didReceiveGameBalance(TGameBalanceMsg msg, long receiveTimeTicks)
        {
            // The game duration is recorded before the balance is forwarded.
            RecordGameTime();
            PushMsgToSendQueue(msg);
        }

        public virtual void didReceiveWinMoneyInfos(TGameWinMoneyInfoMsg msg, long receiveTimeTicks)
        {
            // Each index of moneyInfos is treated as a server seat index. Only chip rooms store
            // the won amount, which GetSelfWinWuxing returns.
            for (int i = 0; i < msg.moneyInfos.Length; ++i)
            {
                TGameRoomCharacter player = m_CommDataBase.getPlayerInfoBySeatIdx(i);
                if (player != null)
                {
                    switch (m_CommDataBase.moneyType)
                    {
                        case TMoneyType.mtChip:
                            player.m_WonChip = msg.moneyInfos[i];
                            break;
                        case TMoneyType.mtCoins:
                            break;
                    }
                }
            }
        }

        public virtual void didReceiveServerDelegate(TPlayerDelegateMsg msg, long receiveTimeTicks)
        {
            TGameRoomCharacter player = m_CommDataBase.getPlayerInfoBySeatIdx(msg.SeatIndex);
            if (player != null)
            {
                // The delegate flag is stored and the message forwarded only when the seat has a
                // record.
                player.m_IsInSvrDelegate = msg.IsDelegate;

                PushMsgToSendQueue(msg);
            }
        }

        public virtual void didReceivePlayerTimeout(TPlayerTimeoutMsg msg, long receiveTimeTicks)
        {
            TGameRoomCharacter player = m_CommDataBase.getPlayerInfoBySeatIdx(msg.SeatIndex);
            if (player != null)
            {
                player.m_IsTimeout = msg.IsTimeout;
            }

            UpdatePlayerStatusFlags();
        }

        public virtual void didReceiveSelfIsQueueing(TUpdateSelfQueueMsg msg, long receiveTimeTicks)
        {
            // Queue status is ignored once the game has started.
            if (m_CommDataBase.m_GameStarted)
            {
                return;
            }
            PushMsgToSendQueue(msg);
        }

        // 收到服务器心跳超时
        public virtual void didReceiveHeartTimeout(THeartBeatMsg msg, long receiveTimeTicks)
        {
            // The network status view is always updated. A Dead status also triggers a room
            // reconnect.
            PushMsgToSendQueue(NetworkWeakView.Model.BuildUsingHeartBeatStatus(msg.Status));
            if (msg.Status == HeartBeat.Status.Dead)
            {
                AppController.Instance.ReconnectGameRoom();
            }
        }

        public void requireQueueJoinRoom(TRequestQueueMsg msg, long receiveTimeTicks)
        {
            PushMsgToSendQueue(msg);
        }

        public void requireQijuCreate(TQijuCreateMsg msg, long receiveTimeTicks)
        {
            PushMsgToSendQueue(msg);
        }

        public virtual void requireCancelDelegate(TRequestDelegateMsg msg, long receiveTimeTicks)
        {
            // A request for the delegate state already in effect is dropped. Otherwise the current
            // room and seat are stamped on before sending.
            if (msg.IsDelegate != m_CommDataBase.isInDelegate)
            {
                msg.RoomName = m_CommDataBase.m_RoomName;
                msg.SeatIndex = m_CommDataBase.m_SeatIdx;
                PushMsgToSendQueue(msg);
            }
        }

        public virtual void requireExitGameRoom(TRequestLogoutRoomMsg msg, long receiveTimeTicks)
        {
            // Stored first, so that both branches end at the chosen destination.
            m_exitAction = msg.Action;
            
            // Replay has no server to answer, so the local player's own exit is simulated with the
            // current seat. It takes the own-exit branch of didReceivePlayerExitRoom, which calls
            // ExitServer unless DontQuitOnExitMsg returns true.
            if (AppController.Instance.IsReplay)
            {
                didReceivePlayerExitRoom(new TPlayerExitRoomMsg { SeatIndex = m_CommDataBase.m_SeatIdx }, DateTime.Now.Ticks);
                return;
            }

            msg.RoomName = m_CommDataBase.m_RoomName;
            msg.UserName = m_CommDataBase.selfName;
            msg.SeatIndex = m_CommDataBase.m_SeatIdx;
            PushMsgToSendQueue(msg);
        }

        public virtual void requestToStart(TRequestStartGameMsg msg, long receiveTimeTicks)
        {
            // Room and seat come from the room data, not from the caller.
            msg.RoomName = m_CommDataBase.m_RoomName;
            msg.SeatIndex = m_CommDataBase.m_SeatIdx;
            PushMsgToSendQueue(msg);
        }

        public virtual void restartGame()
        {
            // Resets the room data, then pushes Joined models for the seats covered by
            // processUpdateAllUserInfos.
            m_CommDataBase.restartGame();
            processUpdateAllUserInfos();
        }

        public virtual void requestChat(TRequestChatMsg msg, long receiveTimeTicks)
        {
            msg.RoomName = m_CommDataBase.m_RoomName;
            PushMsgToSendQueue(msg);
        }
        
        protected void processChat(TChatInfo info)
        {
            // Sender and receiver names are resolved to server seat and view index. When a name is
            // empty, that side's indexes stay as received.
            if (!string.IsNullOrEmpty(info.m_SrcName))
            {
                info.m_SrcSeatIndex = m_CommDataBase.getSeatIdx(info.m_SrcName);
                info.m_SrcViewIndex = (int)m_CommDataBase.SeatIndexToSeatType(info.m_SrcSeatIndex);
            }

            if (!string.IsNullOrEmpty(info.m_DestName))
            {
                info.m_DestSeatIndex = m_CommDataBase.getSeatIdx(info.m_DestName);
                info.m_DestViewIndex = (int)m_CommDataBase.SeatIndexToSeatType(info.m_DestSeatIndex);
            }

            // Trash talk takes the sender's view seat, sex and region from the sender's server
            // seat, and is pushed without blocking. It returns before reaching the chat list.
            if (TGameChat.TryParseTrashTalk(info, out var talkData))
            {
                int serverSeatIndex = talkData.serverSeatIndex;
                talkData.viewSeat = m_CommDataBase.SeatIndexToSeatType(serverSeatIndex);
                talkData.sex = getSex(serverSeatIndex);
                talkData.regionId = getRegion(serverSeatIndex).regionID;
                PushToView(talkData, false);
                
                PushToModel?.Invoke(talkData);
                
                // 检查催聊ID
                if (talkData.content.Equals(UrgeTrashTalkId()))
                {
                    // The urge emote builds a hurry-up request. The target is the seat currently
                    // counting down, and lastPlayerViewIndex is PlayerCount-1, for example 3 with
                    // four players.
                    var data = new HurryUpModel
                    {
                        seat = talkData.viewSeat,    // 发送催聊的玩家
                        isFromTrashTalk = true,
                        beUrgedSeat = m_CommDataBase.CurrentPokerCountdownSeatType,  // 被催聊的玩家
                        lastPlayerViewIndex = m_CommDataBase.PlayerCount - 1,
                    };

                    PushMsgToSendQueue(data);
                }
                return;
            }
            
            // Text chat is stored in the history even when it is not displayed.
            m_CommDataBase.m_ChatList.add(info);
            
            var isChat = true;
            // Private messages are displayed only when the sender is not a viewer.
            if (info.m_Type == TChatType.ctPrivate)
            {
                isChat = !m_CommDataBase.getIsViewer(info.m_SrcSeatIndex);
            }

            if (isChat && FeatureConfig.IsTextChatSupported())
            {
                PushToView(info, false);
                PushToModel?.Invoke(info);
            }

            // 服务器禁言时，收到系统消息“对不起，游戏过程中聊天功能关闭”
            if (string.IsNullOrEmpty(info.m_SrcName) && info.m_Content == "对不起，游戏过程中聊天功能关闭")
            {
                // A sender-less message exactly matching this text sets the ban flag on the
                // trash-talk view. Any other wording does not match.
                PushToView(new TTrashTalkInfo { isBan = true }, false);
            }
        }

        public virtual void didReceiveGameTax(TGameTaxMsg msg, long receiveTimeTicks)
        {
            // The tax is stored and later shown on the second balance screen. Analytics are
            // skipped in replay.
            m_CommDataBase.serverInfo.m_Tax = msg.Tax;
            if (!AppController.Instance.IsReplay)
            {
                GAImportRoom.GameTax(m_CommDataBase.serverInfo.safeId, msg.Tax);
            }
        }

        public TSeatType ServerSeatIdxToViewIdx(int serverSeatIdx) => m_CommDataBase.SeatIndexToSeatType(serverSeatIdx);
        
        private void OnGameStatusChanged(Components.DataCenter.GameStatus status)
        {
            // Any status other than ShowBalance ends the second-balance phase. Each queued append
            // model is pushed individually, then the queue is cleared, so later status changes
            // push nothing more.
            if (status != Components.DataCenter.GameStatus.ShowBalance)
            {
                _showingBalance2 = false;
                m_CommDataBase.m_AppendBalanceModelList.ForEach(PushToView);
                m_CommDataBase.m_AppendBalanceModelList.Clear();
            }
        }

        private IEnumerable<IDisposable> Subscribe(PubSub topics)
        {
            // The iterator yields the single topic subscription, which init passes to the
            // CompositeDisposable.
            yield return topics.Subscribe<Components.DataCenter.AppendBalance>(ReceiveAppendBalance);
        }

        private void ReceiveAppendBalance(Components.DataCenter.AppendBalance appendBalance)
        {
            // User info is fetched as an observable. Everything below runs in its callback,
            // possibly after the status has changed.
            App.dataUpdater.GetOrSyncUserInfo(appendBalance.EffectUser).Subscribe(info =>
            {
                var model = new BalanceAppendSimpleView.Model
                {
                    user = info,
                    wuxing = appendBalance.Money,
                    isShow = true
                };

                // Outside ShowBalance, or for a game id other than the current one, the append is
                // shown at once as its own popup.
                if (App.database.CurrentGameStatus != Components.DataCenter.GameStatus.ShowBalance || appendBalance.GameId != m_CommDataBase.m_GameID)
                {
                    PushToView(model);
                    return;
                }

                // For the current game during ShowBalance, the model is queued. If the second
                // balance is already visible, the queue is drained at once into one aggregated
                // model. Otherwise it waits for OnShowBalance2 or the next status change.
                m_CommDataBase.m_AppendBalanceModelList.Add(model);

                if (_showingBalance2)
                {
                    ShowBalance2AppendInfo();
                }
            });
        }

        protected void UpdatePlayerStatusFlags()
        {
            // Three maps keyed by server seat index. Each assoc result is reassigned. For example,
            // seat 2 offline and delegated adds 2 → offline? true to the offline map and 2 →
            // managed? true to the managed map.
            var offlineStatuses = Clj.Map();
            var managedStatuses = Clj.Map();
            var timeoutStatuses = Clj.Map();

            for (var seatIndex = 0; seatIndex < m_CommDataBase.PlayerCount; seatIndex++)
            {
                var player = m_CommDataBase.getPlayerInfoBySeatIdx(seatIndex);
                // Seats without a record are left out of all three maps.
                if (player is null) continue;

                // Any state other than dtNormal counts as offline.
                var offline = player.m_State != TUserState.dtNormal;
                var managed = player.m_IsInSvrDelegate;
                var timeout = player.m_IsTimeout;

                offlineStatuses = offlineStatuses.assoc(seatIndex, Clj.Map(Clj.Keyword("offline?"), offline));
                managedStatuses = managedStatuses.assoc(seatIndex, Clj.Map(Clj.Keyword("managed?"), managed));
                timeoutStatuses = timeoutStatuses.assoc(seatIndex, Clj.Map(Clj.Keyword("timeout?"), timeout));
            }

            var flag = new PlayerStatusFlag(Clj.Map(
                Clj.Keyword("offline"), offlineStatuses,
                Clj.Keyword("managed"), managedStatuses,
                Clj.Keyword("timeout"), timeoutStatuses
            ));

            PushToView(flag);
        }

        protected RoomControllerBase() { }

        /// <summary>
        /// This getter and the guarded getters below return fixed defaults while m_CommDataBase is
        /// unset: false, -1, a female sex, a new region and null. GetSelfWinWuxing has no such
        /// guard.
        /// </summary>
        public string roomName
        {
            get
            {
                if (m_CommDataBase != null)
                    return m_CommDataBase.m_RoomName;
                
                return "";
            }
        }

        public bool isInGameHistroy
        {
            get
            {
                if (m_CommDataBase != null)
                    return m_CommDataBase.m_IsInGameHistroy;
                
                return false;
            }
        }

        /// <summary>
        /// The won chip is set only in chip rooms, by didReceiveWinMoneyInfos, and is zeroed by
        /// didReceivePlayerMoneyChange.
        /// </summary>
        public virtual long GetSelfWinWuxing() => m_CommDataBase.self.m_WonChip;

        public TSex getSex(int seatIndex)
        {
            if (m_CommDataBase != null)
            {
                TGameRoomCharacter character = m_CommDataBase.getPlayerInfoBySeatIdx(seatIndex);
                if (character != null)
                {
                    return character.AvatarSex;
                }
            }

            // Used when there is no room data or no player at the seat.
            return TSex.sxFemale;
        }

        public TRegion getRegion(int seatIndex)
        {
            if (m_CommDataBase != null)
            {
                TGameRoomCharacter character = m_CommDataBase.getPlayerInfoBySeatIdx(seatIndex);
                if (character != null)
                {
                    return character.m_Region;
                }
            }

            return new TRegion();
        }

        public TGameServerBase requireCloneCurServer()
        {
            // Returns the result of deepCopy on the current server info, or null without room
            // data.
            return m_CommDataBase != null ? m_CommDataBase.serverInfo.deepCopy() : null;
        }

        protected bool isInDelegate
        {
            get
            {
                if (m_CommDataBase != null)
                    return m_CommDataBase.isInDelegate;
                
                return false;
            }
        }

        protected bool isGameStarted
        {
            get
            {
                if (m_CommDataBase != null)
                    return m_CommDataBase.m_GameStarted;
                
                return false;
            }
        }

        public int selfSeatIdx
        {
            get
            {
                if (m_CommDataBase != null)
                    return m_CommDataBase.m_SeatIdx;
                
                return -1;
            }
        }

        protected void ResetCountdown()
        {
            var countdown = new CountdownModel();
            // Four expire times of -1, sent together with the tip, game type and seat model.
            countdown.expireTimeList = new []{-1f, -1f, -1f, -1f};
            countdown.tip = m_CommDataBase.CountdownTip;
            countdown.gameType = AppController.GameType;
            countdown.SeatModel = RoomCommDataBase.GetRoomSeatModel();
            PushToView(countdown);
        }
        
        protected internal virtual void OnShowBalance1()
        {
            App.AudioManager.PlayOneShot(Balance1WinAudioTags, Components.Audio.AudioSourceType.Sound);
        }

        /// <summary>
        /// True from OnShowBalance2 until OnGameStatusChanged sees any status other than
        /// ShowBalance.
        /// </summary>
        private bool _showingBalance2;
        protected internal virtual void OnShowBalance2()
        {
            _showingBalance2 = true;
            // A game-sign-specific intro model is compared against a fixed string.
            if (AppController.GameSign == "3DDDZ")
            {
                PushToView(new GameIntroModel(GameIntroModel.State.Balance,false));
            }
            
            ShowBalance2AppendInfo();
        }
        
        private void ShowBalance2AppendInfo()
        {
            // The queue is projected to name and amount pairs, then cleared, and the aggregated
            // model is pushed even when the queue was empty.
            var model = BuildBalance2AppendModel(m_CommDataBase.m_AppendBalanceModelList.Select(m => (m.user.userName, m.wuxing)));
            m_CommDataBase.m_AppendBalanceModelList.Clear();
            PushToView(model);
        }
        
        private Balance2AppendModel BuildBalance2AppendModel(IEnumerable<(string UserName, long ChangeWuxing)> appendInfo)
        {
            // Each append yields two entries: the user's view seat loses the amount and stBottom
            // gains it. For example, a name with 10 gives (that seat, -10) and (stBottom, 10).
            var seatAppends = appendInfo
                .SelectMany(info => new List<(TSeatType, long)> {
                    (m_CommDataBase.GetViewSeatIndex(info.UserName), -info.ChangeWuxing), 
                    (TSeatType.stBottom, info.ChangeWuxing)
                })
                .ToList(); // a2=-20, a3=10，a1=10
            
            return new Balance2AppendModel { appendBalanceList = seatAppends };
        }

        protected void RecordGameTime()
        {
            // Replay games are not recorded. The duration is Time.time minus the start time. For
            // example, a start at 120.5 and a balance at 420.5 give 300 seconds.
            if (AppController.Instance.IsReplay)
            {
                return;
            }
            
            GAImportRoom.TimeOfOneGame(Time.time - m_gameStartTime, isInGameHistroy);
        }

        // 表情id为6对应催聊表情，获取当前催聊表情属于那一类型
        protected virtual string UrgeTrashTalkId()
        {
            // processChat compares incoming trash talk against this id, and UrgePlayerTrashTalk
            // looks up the emote to send with it.
            return "6";
        }

        // 这个是对方回应的那个表情
        protected virtual string ReplayTrashTalkId()
        {
            // Id of the emote that SimulateReplyCO plays as the simulated answer.
            return "7";
        }

        protected void InitUrgePlayerTrashTalkView()
        {
            // Shows the urge view. Its callback is UrgePlayerTrashTalk, which receives the view
            // index of the seat that was tapped.
            PushMsgToSendQueue(new UrgePlayerTrashTalkView.Model
            {
                isShow = true,
                urgePlayerAction = UrgePlayerTrashTalk
            });
        }

        protected void CloseUrgePlayerTrashTalkView()
        {
            PushMsgToSendQueue(new UrgePlayerTrashTalkView.Model
            {
                isShow = false
            });
        }

        /// <summary>
        /// 重置催聊上次发送的时间
        /// 在不同牌局之前都应该调用这个方法
        /// </summary>
        protected void ResetUrgeTrashTalkLastSendTime()
        {
            // A value of minus the interval lets the next urge pass at once, because now - (-9.65)
            // exceeds 9.65 for any positive now. The initial -1 would allow the first urge only
            // after 8.65 seconds of runtime.
            lastSendTime = -MinSendIntervalInSecond;
        }

        protected void UrgePlayerTrashTalk(int playerViewIndex)
        {
            // 不能催自己，也不能催已经出牌的玩家
            if (!CouldUrgePlayer(playerViewIndex))
            {
                // A rejected target is reported as (false, false).
                GAImportRoom.CheckUrgePlayerTranshTalk(false, false);
                return;
            }
            
            // Throttle on real time since startup. For example, a send at 100 s makes an attempt
            // at 105 s fail and report (true, false), while an attempt at 110 s succeeds.
            if (Time.realtimeSinceStartup - this.lastSendTime > MinSendIntervalInSecond)
            {
                GAImportRoom.CheckUrgePlayerTranshTalk(true, true);
                
                // 这里暂时hard code催聊表情，后续可以考虑分类
                var talk = TrashTalkManager.Instance.FindById(UrgeTrashTalkId());
                TrashTalkManager.Instance.Send(talk);
                // 有一定几率回应催聊
                SimulateReply(playerViewIndex);
                // Timestamp taken after sending and after the reply is possibly scheduled.
                this.lastSendTime = Time.realtimeSinceStartup;
            }
            else
            {
                GAImportRoom.CheckUrgePlayerTranshTalk(true, false);
            }
        }
        
        /// <summary>
        /// 是否可以催聊该玩家
        /// </summary>
        private bool CouldUrgePlayer(int playerViewIndex)
        {
            // 不能催自己，也不能催已经出牌的玩家
            return playerViewIndex == (int)m_CommDataBase.CurrentPokerCountdownSeatType &&
                   playerViewIndex != 0;
        }

        #region 催聊邀请
        
        /// <summary>
        /// 发送催聊邀请后，回应催聊的几率
        /// </summary>
        private const float ReplyProbability = 0.3f;

        /// <summary>
        /// 发送催聊邀请后，会延迟一定时间收到回应
        /// 单位秒
        /// </summary>
        private const float ReplyDelayInSecond = 4.28f;

        /// <summary>
        /// 两次发送催聊邀请的最小间隔
        /// 单位秒
        /// </summary>
        private const float MinSendIntervalInSecond = 9.65f;

        /// <summary>
        /// 上次发送催聊邀请的时间,单位秒
        /// </summary>
        private float lastSendTime = -1f;

        /// <summary>
        /// 催聊邀请的回应
        /// </summary>
        private void SimulateReply(int playerViewIndex)
        {
            // 断线时不会收到对方催聊回应
            if (UnityEngine.Random.value < ReplyProbability && !IsPlayerOffline(playerViewIndex))
            {
                // Runs with ReplyProbability, 30 percent, and only when the target is online. The
                // coroutine runs on the AppController instance because this class cannot start one
                // itself.
                AppController.Instance.StartCoroutine(SimulateReplyCO(playerViewIndex));
            }
        }

        /// <summary>
        /// 被催聊的玩家是否掉线
        /// 需要这个玩家和当前玩家版本一致，或者做兼容
        /// </summary>
        private bool IsPlayerOffline(int playerViewIndex)
        {
            // A seat without a record counts as offline.
            var player = getPlayerInfoBySeatType((TSeatType)playerViewIndex);
            return player == null || player.m_State != TUserState.dtNormal;
        }

        private IEnumerator SimulateReplyCO(int playerViewIndex)
        {
            // After the delay the player is looked up again and skipped if gone. The reply emote
            // plays with that player's sex and region.
            yield return new WaitForSeconds(ReplyDelayInSecond);
            var seat = (TSeatType)playerViewIndex;
            var player = getPlayerInfoBySeatType(seat);
            if (player != null)
            {
                // 被催的玩家回复催聊
                var talk = TrashTalkManager.Instance.FindById(ReplayTrashTalkId());
                TrashTalkManager.Instance.PlayTalk(talk, playerViewIndex, player.AvatarSex, player.m_Region.regionID);
            }
        }

        private TGameRoomCharacter getPlayerInfoBySeatType(TSeatType seatType)
        {
            // The view seat type is mapped to a record by the room data.
            return m_CommDataBase.getPlayerInfoByTSeatType(seatType);
        }
        #endregion

        public void SetToPlayCard(bool isHistory)
        {
            // Enables avatar close-ups whatever the value of isHistory.
            PushToView(new AvatarCloseupModel { canSeeCloseup = true });
        }

        /// <summary>
        /// A new context is built on every read, from the current scene, the history flag and the
        /// replay state.
        /// </summary>
        protected GameContext GameContext => new GameContext(
            App.database.NowUserScene.ServerGameType,
            App.database.NowUserScene.ServerGameName,
            this.m_CommDataBase.m_IsInGameHistroy,
            AppController.Instance.IsReplay
        );

        /// <summary>
        /// Current UTC time converted to epoch time.
        /// </summary>
        protected long Now => EpochTime.ToEpochTime(DateTime.UtcNow);
        
        protected internal virtual void GameFinish()
        {
            // The view reset runs before the owner's finish callback.
            ResetGameView();
            OnBalanceFinish();
        }

        protected virtual void FastStartNextGame()
        {
            // Resets the view, starts the owner's next game, then records analytics.
            ResetGameView();
            StartNextGame();
            GAImportRoom.FastNextGame();
        }

        protected virtual void NextGameInBalance()
        {
            // Hides the balance and records analytics. On the last friend-game round, the final
            // score view replaces the next game.
            PushToView(new Components.PerspectiveBalance.BalanceSecondModel { isShow = false });
            GAImportRoom.NextGameInBalance();

            if (LastFriendGame())
            {
                ShowFinalGameScoreView();
                return;
            }

            FastStartNextGame();
        }

        internal void NextGame()
        {
            FastStartNextGame();
        }

        internal Components.PerspectiveBalance.BalanceSecondModel BuildGameBalanceModel(Action<string> onEnd)
        {
            // Friend games show the balance as scores.
            var isScore = m_CommDataBase.isFriendGame;
            return BuildBalance2Model(shareCtrler, isScore, onEnd);
        }

        /// <summary>
        /// ShowBalance2: 带分析数据的结算界面
        /// </summary>
        /// <param name="shareCtrler"></param>
        /// <param name="isFriendGame"></param>
        /// <returns></returns>

        protected virtual Components.PerspectiveBalance.BalanceSecondModel BuildBalance2Model(ShareGameResultController shareCtrler,
            bool isFriendGame = false, Action<string> onEnd = null)
        {
            var playerBalanceSecondModels = getPlayerBalanceSecondModels();
            var selfSeat = playerBalanceSecondModels.FirstOrDefault(p => p.seat.isSelf);
            // With onEnd null, finish, next game and return map to GameFinish, NextGameInBalance
            // and ReturnToHome. With onEnd set, they report the strings "finish", "next-game" and
            // "exit-game".
            var onFinish = onEnd != null ? new Action(() => onEnd("finish")) : new Action(GameFinish);
            var onNext = onEnd != null
                ? new Action(() =>
                {
                    PushToView(new Components.PerspectiveBalance.BalanceSecondModel { isShow = false });
                    onEnd("next-game");
                })
                : new Action(NextGameInBalance);

            return new Components.PerspectiveBalance.BalanceSecondModel
            {
                isShow = true,
                seatModel = TableUtils.OldGameSeatModel,
                playerBalanceSecondModels = playerBalanceSecondModels,
                tax = m_CommDataBase.serverInfo.m_Tax,
                onContinueGame = shareCtrler.WrapWaitShareDone(() =>
                {
                    // The continue action hides the balance, finishes and logs analytics, and is
                    // wrapped by the share controller's WrapWaitShareDone.
                    PushToView(new Components.PerspectiveBalance.BalanceSecondModel { isShow = false });
                    onFinish();
                    GAImportRoom.NextGameByClickBG();
                }),
                nextGameModel = m_CommDataBase.GetNextGameModel(!AppController.Instance.IsReplay, nextGame =>
                    {
                        // The next-game model reports the player's choice. true leads to the next
                        // game, anything else to finish. Its first argument is false in replay.
                        if (nextGame)
                        {
                            onNext();
                        }
                        else
                        {
                            onFinish();
                        }
                    },
                    skipBalance: false,
                    LastFriendGame()),
                showReturnBtn = !AppController.Instance.IsReplay,
                onReturn = onEnd != null ? new Action(() => onEnd("exit-game")) : this.ReturnToHome,
                onShow = () =>
                {
                    // The win or lose sound plays only when a row marked as self exists.
                    if (selfSeat != null)
                    {
                        App.AudioManager.PlayOneShot(selfSeat.isWon ? AudioTag.SoundEffectWin : AudioTag.SoundEffectLose,
                            Components.Audio.AudioSourceType.Sound);
                    }
                },
                onCanSkip = () =>
                {
                    // Skipping publishes a topic carrying a callback that hides this screen, shows
                    // the simple balance if one is set, and finishes.
                    App.Topics.Publish(new CanSkipBalanceSecondTopic
                    {
                        OnBalanceFinish = () =>
                        {
                            PushToView(new Components.PerspectiveBalance.BalanceSecondModel { isShow = false });
                            ShowSimpleBalance?.Invoke();
                            onFinish();
                        }
                    });
                },
                isScore = isFriendGame
            };
        }

        /// <summary>
        /// 检查是否是最后一局好友局
        /// </summary>
        /// <returns></returns>
        protected bool LastFriendGame()
        {
            // Round 8 of 8 in a friend game is true, round 7 of 8 is false, and any round of a
            // non-friend game is false.
            return this.m_CommDataBase.isFriendGame && this.m_CommDataBase.m_Round == this.m_CommDataBase.m_MaxRound;
        }

        /// <summary>
        /// One share controller per room controller, passed to BuildBalance2Model by
        /// BuildGameBalanceModel.
        /// </summary>
        protected ShareGameResultController shareCtrler = new();
    }
}
