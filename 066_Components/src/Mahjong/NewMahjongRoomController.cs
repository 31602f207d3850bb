/*
 * Drives a mahjong room by turning server messages (dealing, drawing, discarding, peng/gang/bu,
 * action prompts, ready-to-win state, win, draw game and balance) into view models sent with
 * PushToView, and turning player input into requests sent with PushToComm. The ting button is
 * controlled by m_IsListening, m_IsShowingListenCardView, m_IsShowingOperateBar and the last
 * pushed listen-view model. The action prompt handler stores actionKey and actionTile in Data, and
 * the peng, gang/bu, win and pass requests read them back. The win handler records the winner,
 * loser and winning tiles, and the hand reveal and balance handlers then read them. The balance
 * flow shows a win summary when there is a winner, then the second balance screen, and ends in
 * BalanceFinish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameBase;
using Mahjong.Messages;
using static Mahjong.Messages.Resp;
using Common;
using Common.GameModel;
using Components;
using Components.Model;
using Components.Cinematics;
using Components.Avatar;
using Components.PerspectiveBalance;
using Components.DataCenter;
using Components.PlayerInfo;
using Mahjong.Balance;
using Mahjong.Model;
using MahjongGames.Common.Balance;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.StoredItem.Extends;
using Components.Topic;
using ActionTopic = Components.Topic.ActionTopic;

namespace Mahjong
{
    /// <summary>
    /// Room controller for mahjong data of type NewMahjongRoomData; most members are virtual or
    /// protected hooks that subclasses can override.
    /// </summary>
    public class NewMahjongRoomController<DATA> : MahjongRoomController<DATA> where DATA : NewMahjongRoomData
    {
        // 动画按牌类型映射
        private static readonly Dictionary<TileAction, AvatarAnimMix> _animMixesMap = new Dictionary<TileAction, AvatarAnimMix>()
        {
            { TileAction.Eat, AvatarAnimMix.Make(AvatarGesture.mj_chi, gestureKey: "mj_chi") },
            { TileAction.Peng, AvatarAnimMix.Make(AvatarGesture.mj_chi, gestureKey: "mj_peng") },
            { TileAction.Bu, AvatarAnimMix.Make(AvatarGesture.mj_chi, gestureKey: "mj_bu") },
            { TileAction.Gang, AvatarAnimMix.Make(AvatarGesture.mj_chi, gestureKey: "mj_gang") },
        };
        
        /// <summary>
        /// Seats that receive the random "playing card" avatar animation. Set once in init and
        /// applied when the local player's tiles are dealt.
        /// </summary>
        protected GameBase.TSeatType[] PlayingAnimInGameSeats { get; set; }

        /// <summary>
        /// base.init runs first, because Data.PlayerCount is read right after it to choose the
        /// animated seats.
        /// </summary>
        public override void init(bool isSingleGame)
        {
            base.init(isSingleGame);
            int playerCount = Data.PlayerCount;
            PlayingAnimInGameSeats = RandomAnimPlayerModel.Others(playerCount);
        }

        /// <summary>
        /// True while the local player has the ting toggle on. In this state action prompts are
        /// answered automatically (win if possible, otherwise pass) and a drawn tile is discarded
        /// automatically unless a win is offered.
        /// </summary>
        protected bool m_IsListening = false;
        /// <summary>
        /// Whether the ting button should currently be visible. It is set from ready-to-win
        /// messages and from the delayed check after a draw.
        /// </summary>
        protected bool m_IsShowingListenCardView = false;
        /// <summary>
        /// True while the peng/gang/win operate bar is shown. The ting button is hidden while this
        /// is true.
        /// </summary>
        protected bool m_IsShowingOperateBar = false;

        /// <summary>
        /// Last listen-view model pushed through RefreshTingPaiBtnView, kept so that identical
        /// visible states are not pushed again.
        /// </summary>
        private ListenCardView.Model preListenCardViewModel;
        /// <summary>
        /// Handle of the pending delayed check after a draw, so a newer draw can stop the older one
        /// before starting its own.
        /// </summary>
        private IEnumerator m_DelayListenCardActionCor;
        /// <summary>
        /// Whether the latest action prompt offered a win. It is cleared on every draw and at the
        /// end of the delayed check, so it only covers the prompt that arrives during that short
        /// window.
        /// </summary>
        private bool m_IsCanWin;

        /// <summary>
        /// 听牌按钮刷新时机：
        ///  1. 换轮或切换到只能打牌界面（此时会自动取消吃碰杠胡操作界面），听牌按钮函数 true -> 显示 false -> 不显示
        ///  2. 听牌操作 听牌按钮函数 false -> 显示
        ///  3. 取消听牌、打出了听牌状态下的票 显示 -> 不显示
        ///  4. 听牌状态刷新，一般是 有胡操作 完成 -> 显示
        ///  5. 等待下一阶段 false -> 不显示
        ///  6. 游戏刚开始 -> 显示
        ///  7. 触发托管时自动打牌 显示 -> 不显示
        /// </summary>
        bool ShouldTingPaiBtnRefresh()
        {
            // A visible model is pushed only if nothing was pushed before, if the last push hid
            // the view, or if the listening flag changed. For example, if the last push was
            // visible with isListening false and the player has since toggled ting on, this
            // returns true.
            return preListenCardViewModel == null
                || preListenCardViewModel.isShowView == false
                || preListenCardViewModel.isListening != m_IsListening;
        }

        /// <summary>
        /// Hides the ting button whenever the operate bar is up or the view flag is off. A hidden
        /// model is pushed every time; a visible model is pushed only when ShouldTingPaiBtnRefresh
        /// allows it.
        /// </summary>
        void RefreshTingPaiBtnView()
        {
            if (m_IsShowingOperateBar || !m_IsShowingListenCardView)
            {
                var m = new ListenCardView.Model()
                {
                    isShowView = false
                };
                // Storing the hidden model makes the next visible request pass
                // ShouldTingPaiBtnRefresh, because isShowView is false here.
                this.preListenCardViewModel = m;
                this.PushToView(m);
            }
            else
            {
                if (ShouldTingPaiBtnRefresh())
                {
                    var m = new ListenCardView.Model()
                    {
                        isShowView = true,
                        listenCallback = lc =>
                        {
                            // The view passes the new toggle state. The click topic carries it as
                            // "True" or "False". preListenCardViewModel still holds the old
                            // isListening, so the next refresh pushes a fresh model.
                            m_IsListening = lc;
                            Components.App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(Components.App.database, ActionTopic.ClickId.TingPai, m_IsListening.ToString(), null, null));
                        },
                        isListening = m_IsListening
                    };
                    this.preListenCardViewModel = m;
                    this.PushToView(m);
                }
            }
        }

        /// <summary>
        /// The flag is cleared before the refresh. If it were cleared afterwards,
        /// RefreshTingPaiBtnView would still see the bar as open and keep the ting button hidden.
        /// </summary>
        protected virtual void CloseSelectOptionBar()
        {
            PushToView(new TileSelectorModel() { cancelSelectOption = true });
            m_IsShowingOperateBar = false;
            RefreshTingPaiBtnView();
        }

        /// <summary>
        /// Hides the view directly instead of going through RefreshTingPaiBtnView, so
        /// preListenCardViewModel is left as it was.
        /// </summary>
        protected void CloseListenCardView()
        {
            m_IsShowingListenCardView = false;
            PushToView(new ListenCardView.Model()
            {
                isShowView = false
            });
        }

        /// <summary>
        /// Queue-state updates are applied and forwarded only before the game starts; afterwards
        /// they are dropped.
        /// </summary>
        public override void didReceiveSelfIsQueueing(TUpdateSelfQueueMsg commMsg, long ticks)
        {
            // 新需求：只在开局前响应
            if (m_CommDataBase.m_GameStarted)
            {
                return;
            }
            // Stores the queue flag in Data before forwarding the message to the comm layer.
            Data.isQueueing = commMsg.IsQueue;
            PushToComm(commMsg);
        }

        public override void didReceiveGameStarted(TGameStartMsg msg, long receiveTimeTicks)
        {
            // 防止上局对决等待界面意外残留影响, 在gameStarted是保证对局开始时及时删除等待界面
            PushToView(new WaitStartModel(false));

            // The local ting state is cleared before base processing, so a new game never inherits
            // listening mode or a visible ting button from the previous one.
            m_IsListening = false;
            m_IsCanWin = false;
            m_IsShowingListenCardView = false;
            base.didReceiveGameStarted(msg, receiveTimeTicks);

            // Registers one voice-info provider per seat. The provider is evaluated later, so it
            // reads whatever voice info Data holds at that time.
            if (MahjongAudioSourceManager.Instance != null)
            {
                for (int i = 0; i < Data.PlayerCount; i++)
                {
                    // The loop variable is copied because a C# for-loop variable is shared by
                    // every iteration; without the copy each lambda would read PlayerCount.
                    int seatIndex = i;
                    MahjongAudioSourceManager.Instance.SetVoice(Data.SeatIndexToSeatType(i), () =>
                    {
                        return Data.GetVoiceInfo(seatIndex);
                    });
                }
            }
            InitUrgePlayerTrashTalkView();
        }

        /// <summary>
        /// Starts the wall build from the dealer's wind, using the total tile count. isHistory
        /// marks replayed history so the view can treat it differently.
        /// </summary>
        public override void onGameStarted(TGameStartMsg msg)
        {
            var model = new TileModel()
            {
                cmd = new TileCmd()
                {
                    action = TileAction.MakeWalls,
                    wind = Data.SeatIndex2Wind(msg.MakerSeatIdx),
                    totalTileCount = Data.TotalTileCount
                },
                isHistory = isInGameHistroy
            };
            PushToView(model);
        }

        /// <summary>
        /// Records the delegation flag on the seat's character if it exists. The all-seat delegate
        /// view and the status flags are refreshed for every seat's message, not only the local
        /// one.
        /// </summary>
        public override void didReceiveServerDelegate(TPlayerDelegateMsg msg, long receiveTimeTicks)
        {
            TGameRoomCharacter character = Data.getPlayerInfoBySeatIdx(msg.SeatIndex);
            if (character != null)
            {
                character.m_IsInSvrDelegate = msg.IsDelegate;
            }

            // 只收到自己的托管返回值，来记录
            if (msg.SeatIndex == selfSeatIdx)
            {
                // Reports the current delegate state to analytics and blocks or allows tile input
                // based on it.
                GAImportRoom.DelegatePlaying(isInDelegate);
                // 进入托管状态禁用，退出托管状态是启用
                TileInputManager.Instance.canInteract = !isInDelegate;
            }

            // Rebuilds the delegate indicators for all seats from each character's
            // m_IsInSvrDelegate.
            UpdateDelegatePlaying();
            UpdatePlayerStatusFlags();
        }

        /// <summary>
        /// Seeds Unity's global random with the server-given seed so the two dice come out the same
        /// for the same seed, then restores the previous seed so other random users are not
        /// affected. Range(1, 7) excludes 7, so each die is 1 to 6.
        /// </summary>
        protected void pushDiceDropModel(int seatIndex, int seed)
        {
            var backup = UnityEngine.Random.seed;
            UnityEngine.Random.seed = seed;
            var dicePoints = new int[2];
            for (int i = 0; i < dicePoints.Length; i++)
            {
                dicePoints[i] = UnityEngine.Random.Range(1, 7);
            }
            Data.dicePoints = dicePoints;
            UnityEngine.Random.seed = backup;

            Data.dicePoints = dicePoints;
            // Data.dicePoints is set before this call and before the DiceModel push, so both see
            // the new points.
            SetToPlayCard(Data.m_IsInGameHistroy);
            PushToView(new DiceModel()
            {
                action = DiceModel.Action.Roll,
                wind = Data.SeatIndex2Wind(seatIndex),
                points = dicePoints,
                isHistory=Data.m_IsInGameHistroy
            });
        }

        /// <summary>
        /// Dealing is shown only for the local seat's message. It needs Data.dicePoints to be set
        /// (normally by pushDiceDropModel), because Min() throws on a null or empty array.
        /// </summary>
        public virtual void recvFaPai(FaPai commMsg, long ticks)
        {
            // 发牌 commMsg.tileCodes
            ResetCountdown();
            if (commMsg.seatIndex == selfSeatIdx)
            {
                // The local hand is shown in random order by sorting on an unseeded random key.
                // The server's order is not kept in the view.
                System.Random rd = new System.Random();
                ClearDice();
                WindDirection maker = Data.SeatIndex2Wind(Data.m_MakerSeatIdx);
                // The deal command uses the dealer's wind, the start wind derived from the dealer
                // and dice, the smaller die, and the remaining tile count passed as a negative
                // number. For example, dice 2 and 5 pass 2.
                PushToView(new TileModel()
                {
                    cmd = TileCmd.BuildDealCmd(maker, GetBeginDealWind(maker, Data.dicePoints), Data.dicePoints.Min(),
                        -Data.RemainTileCount,TileDataList.MakeList(commMsg.tileCodes
                                .OrderBy(t => rd.Next())
                                .ToArray(), MakeMJTileContext)),
                    isHistory = isInGameHistroy
                });
                // Marks the hand as dealt and starts the card-playing avatar animation on the
                // seats chosen in init.
                Data.hasDealedCards = true;
                PushToView(new RandomAnimPlayerModel(){Category = RdAnimCategory.PlayingCard, ApplySeats = PlayingAnimInGameSeats});
            }
        }

        public override void updateActivePlayer(TUpdateActivePlayerMsg msg, long receiveTimeTicks)
        {
            // When the turn moves, the arrange command is built for the previous active seat,
            // because activeSeatIndex is overwritten only afterwards.
            if (msg.SeatIndex != Data.activeSeatIndex)
            {
                PushToView(new TileModel()
                {
                    isHistory = isInGameHistroy,
                    cmd = TileCmd.BuildArrangeWindCmd(this.Data.SeatIndex2Wind(this.Data.activeSeatIndex))
                });
            }
            // The new active seat is stored before the selector model is built and before the base
            // call.
            Data.activeSeatIndex = msg.SeatIndex;
            OutCardSelectHook(msg.SeatIndex);

            // 轮到自己作用（接下来可能吃碰杠，走到recvSelectAction这个地方。）
            TileSelectorModel model = new TileSelectorModel()
            {
                // 如果轮到其他玩家 canPlay传false,避免出牌中引擎出牌
                canPlay = msg.SeatIndex == Data.m_SeatIdx && Data.selfInteractive,
                onDiscard = reqDiscard,
            };
            // canPlay is true only on the local player's turn while self input is allowed. This
            // keeps the view from discarding during another player's turn. Discards go through
            // reqDiscard.
            PushToView(model);
            base.updateActivePlayer(msg, receiveTimeTicks);
        }

        /// <summary>
        /// Handles an action prompt (peng, gang/bu, win, pass) for the local seat only. Prompts are
        /// dropped while delegated. The key and tile are stored for the request that answers the
        /// prompt.
        /// </summary>
        public virtual void recvSelectAction(SelectAction commMsg, long ticks)
        {
            // 托管了的答应不选择操作
            if (Data.isInDelegate)
            {
                return;
            }
            if (commMsg.seatIndex != selfSeatIdx)
            {
                return;
            }

            Data.actionKey = commMsg.actionKey;
            Data.actionTile = commMsg.tileCode;
            m_IsCanWin = commMsg.canWin;
            // Outside listening mode, the operate bar flag is raised before the ting refresh so
            // the ting button hides as the options appear.
            if (!m_IsListening)
            {
                m_IsShowingOperateBar = true;
                RefreshTingPaiBtnView();
                PushToView(buildTileSelectorModelForSelectAction(commMsg));
            }
            else
            {
                // In listening mode the prompt is answered without user input: a win when one is
                // offered, otherwise a pass through reqCancelAction.
                if (commMsg.canWin)
                {
                    Mahjong.Messages.Req.WinPai req = new Mahjong.Messages.Req.WinPai()
                    {
                        actionKey = Data.actionKey,
                        roomName = Data.m_RoomName,
                        seatIndex = Data.m_SeatIdx,
                        tileCode = Data.actionTile,
                    };
                    PushToComm(req);
                }
                else
                {
                    reqCancelAction();
                }
            }
        }

        /// <summary>
        /// Offers peng, win and gang. Eat and bu plans are null here. The gang list is copied into
        /// a new list, so the view holds its own list.
        /// </summary>
        protected virtual TileSelectorModel buildTileSelectorModelForSelectAction(SelectAction commMsg)
        {
            return new TileSelectorModel()
            {
                selectOption = new TileSelectorModel.SelectOption
                {
                    canPeng = commMsg.canPeng,
                    canWin = commMsg.canWin,
                    eatPlans = null,
                    gangPlans = new List<GangInfo>(commMsg.gangList),
                    buPlans = null,

                    onPeng = reqPeng,
                    onGangBu = reqGangBu,
                    onEat = reqEat,
                    onWin = reqWin,
                    onCancel = reqCancelAction
                },
            };
        }

        /// <summary>
        /// Closes the operate bar when the server withdraws the local player's pending prompt.
        /// </summary>
        public virtual void recvSelectActionCancel(SelectActionCancel commMsg, long ticks)
        {
            if (commMsg.seatIndex != selfSeatIdx)
            {
                return;
            }
            
            // 接口层请求拒绝之类的弹窗消息关闭操作 - 这里主要考虑麻将ui收到消息的挂载在ui上的边框显示
            CloseSelectOptionBar();
        }

        /// <summary>
        /// The operate bar is closed on every discard, whichever seat made it.
        /// </summary>
        public virtual void recvDaPai(DaPai commMsg, long ticks)
        {
            OutCardHook(commMsg.seatIndex);
            CloseSelectOptionBar();    // 接服务器请求拒绝的操作弹窗关闭
            PushToView(new TileModel()
            {
                cmd = TileCmd.BuildDiscardCmd(
                    Data.SeatIndex2Wind(commMsg.seatIndex),
                    TileDataList.MakeList(commMsg.tileCodes, MakeMJTileContext),
                    Data.selfInteractive),
                isHistory = isInGameHistroy
            });
        }

        /// <summary>
        /// Shows the roll prompt only to the local seat. Rolling sends a DiceSelect request, and
        /// the dice result arrives later from the server.
        /// </summary>
        public virtual void recvDiceSelect(DiceSelect commMsg, long ticks)
        {
            if (commMsg.seatIndex != selfSeatIdx)
            {
                return;
            }
            PushToView(new DiceModel()
            {
                action = DiceModel.Action.Request,
                onRoll = () => PushToComm(new Mahjong.Messages.Req.DiceSelect
                {
                    roomName = Data.m_RoomName,
                    seatIdx = selfSeatIdx,
                }),
            });
        }

        /// <summary>
        /// Records the peng as a group of three identical codes. A later AfterPeng gang looks up
        /// this group, and the balance copies it for the winner.
        /// </summary>
        public virtual void recvPengPai(PengPai commMsg, long ticks)
        {
            OnAskCard(commMsg.seatIndex, TileAction.Peng);
            CloseSelectOptionBar();   //  接服务器请求拒绝的操作弹窗关闭。一个玩家拿到成功的请求结果，可能其他玩家是拒绝请求，所以不能按玩家来做判断。需要得到一个全局的成功结果
            Data.GetCharacterBySeatIndex(commMsg.seatIndex)
                .handGroups.Add(new HandGroupInfo(GroupType.Peng,
                    new int[] {commMsg.tileCode, commMsg.tileCode, commMsg.tileCode}));
            PushToView(new TileModel()
            {
                cmd = TileCmd.BuildMakeGroupCmd(TileAction.Peng,
                    Data.SeatIndex2Wind(commMsg.seatIndex),
                    TileData.Make(commMsg.tileCode, MakeMJTileContext),
                    null, GangInfo.Type.None),
                isHistory = isInGameHistroy
            });
        }

        /// <summary>
        /// Only the avatar animation is played here. No hand group is recorded and nothing is
        /// pushed to the tile view.
        /// </summary>
        public virtual void recvEatPai(EatPai commMsg, long ticks)
        {
            OnAskCard(commMsg.seatIndex, TileAction.Eat);
        }

        public virtual void recvGangPai(GangPai commMsg, long ticks)
        {
            OnAskCard(commMsg.seatIndex, TileAction.Gang);
            ProcessGangBu(commMsg, TileAction.Gang);
        }

        public virtual void recvBuZhangPai(BuZhangPai commMsg, long ticks)
        {
            OnAskCard(commMsg.seatIndex, TileAction.Bu);
            ProcessGangBu(commMsg, TileAction.Bu);
        }

        /// <summary>
        /// Shared by gang and bu. A hidden gang becomes GangHidden, and every other gang type,
        /// including AfterPeng, becomes GangShown.
        /// </summary>
        protected void ProcessGangBu<T>(T commMsg, TileAction action) where T : IGangBuGameMessage
        {
            CloseSelectOptionBar();   //  接服务器请求拒绝的操作弹窗关闭

            GroupType ht = commMsg.info.type == GangInfo.Type.Hidden ? GroupType.GangHidden : GroupType.GangShown;
            // tileCodes 用来做camera focus目标，图片不取用这里的
            int[] tileCodes = new int[]
                {commMsg.info.tileCode, commMsg.info.tileCode, commMsg.info.tileCode, commMsg.info.tileCode};

            // For example, an existing Peng group [5,5,5] with an AfterPeng gang on 5 becomes
            // GangShown [5,5,5,5] in place, instead of adding a second group.
            var character = Data.GetCharacterBySeatIndex(commMsg.seatIndex);
            // A kong after a pong upgrades the existing pong group whose three codes match, in place. If
            // none is found, the error is logged and a new group is added so the hand still counts
            // four tiles.
            if (commMsg.info.type == GangInfo.Type.AfterPeng)
            {
                // 先碰后杠 {0,3,4}->Gang
                var g = character.handGroups.Find(g =>
                    g.type == GroupType.Peng && g.tileCodes.All(c => c == commMsg.info.tileCode));
                if (g != null)
                {
                    g.type = ht;
                    g.tileCodes = tileCodes;
                }
                else
                {
                    PrettyLog.Error("GangAfterPeng, But Can't find Peng Tiles at Hand!");
                    character.handGroups.Add(new HandGroupInfo(ht, tileCodes));
                }
            }
            else
            {
                // 直接杠
                character.handGroups.Add(new HandGroupInfo(ht, tileCodes));
            }

            // The view receives the original gang type, not the group type, so it can tell hidden,
            // direct and after-peng gangs apart.
            PushToView(new TileModel()
            {
                cmd = TileCmd.BuildMakeGroupCmd(action, Data.SeatIndex2Wind(commMsg.seatIndex),
                    TileData.Make(commMsg.info.tileCode, MakeMJTileContext),
                    null,
                    commMsg.info.type),
                isHistory = isInGameHistroy
            });
        }

        /// <summary>
        /// Plays the claim animation only if the seat's player holds a valid storyboard right for
        /// this effect; otherwise it returns without logging. Eat, Peng, Bu and Gang have
        /// animations, and any other action logs an error.
        /// </summary>
        protected void OnAskCard(int seatIndex, TileAction action)
        {
            // 物品鉴权：装扮特效类
            if (null == Components.UserStoreInfo.ExtendStoredItemHub.GetValidStoryboardRight(m_CommDataBase.GetPlayerModel(seatIndex, PlayerModel.Status.Joined).info.PropInfo,
                    Components.App.database, Nornerio.CoreData.StoredItem.Extends.StoryboardRight.StoryboardRightType.MjAskCard))
                return;
            
            if (!_animMixesMap.ContainsKey(action))
            {
                DebugWrapper.LogError($"未配置TileAction类型：{action}");
                return;
            }
            var animAct = new PortraitsModel.Act
            {
                seat = Data.SeatIndexToSeatType(seatIndex),
                animMix = _animMixesMap[action]
            };
            // Storyboard effect mode is set on the portrait model so the animation plays as a
            // storyboard effect.
            PushToView(new PortraitsModel(isShow: true, acts: animAct) {effectMode = PortraitEffectMode.storyboard});
        }

        /// <summary>
        /// Draw position is -1 for TopDeck, OverDeck and BottomDeck draws and 0 for others. The
        /// drawn count is tallied per wind in BalanceData.
        /// </summary>
        public virtual void recvSeizePai(SeizePai commMsg, long ticks)
        {
            int drawIndex = GetDrawIndexBySeizeType(commMsg.type);

            ClearDice();

            WindDirection wind = Data.SeatIndex2Wind(commMsg.seatIndex);
            Data.BalanceData.seizePaiCount[(int)wind]++;
            PushToView(new TileModel()
            {
                cmd = TileCmd.BuildDrawCmd(wind, TileDataList.MakeList(commMsg.tileCodes, MakeMJTileContext), drawIndex, Data.selfInteractive),
                isHistory = isInGameHistroy
            });

            // Clearing here means only an action prompt that arrives after this draw can set the
            // win flag before the delayed check runs.
            m_IsCanWin = false;
            if (commMsg.seatIndex == Data.m_SeatIdx)
            {
                if (m_DelayListenCardActionCor != null)
                {
                    AppController.Instance.StopCoroutine(m_DelayListenCardActionCor);
                }

                // The 0.1 s delay gives an action prompt that follows the draw time to set
                // m_IsCanWin before the check decides what to do. A new draw stops the pending
                // check first.
                m_DelayListenCardActionCor = DelayListenCardActionAfterSelectAction(commMsg, 0.1f);
                AppController.Instance.StartCoroutine(m_DelayListenCardActionCor);
            }
        }

        /// <summary>
        /// In listening mode without a win on offer, it discards the drawn tile (its first code)
        /// automatically. Outside listening mode, it shows the ting button when the draw leaves the
        /// hand ready to win and no win is on offer.
        /// </summary>
        private IEnumerator DelayListenCardActionAfterSelectAction(SeizePai commMsg, float delayTime)
        {
            yield return new WaitForSeconds(delayTime);
            if (m_IsListening)
            {
                if (!m_IsCanWin)
                    PushToComm(new Mahjong.Messages.Req.DaPai()
                    {
                        roomName = Data.m_RoomName,
                        seatIndex = commMsg.seatIndex,
                        tileCode = commMsg.tileCodes[0]
                    });
            }
            else
            {
                if (!m_IsCanWin && commMsg.isReadyToWin)
                {
                    m_IsShowingListenCardView = true;
                    RefreshTingPaiBtnView();
                }
            }
            // Reset so that a later draw starts from "no win offered".
            m_IsCanWin = false;
        }

        /// <summary>
        /// Draw game. isWinNone makes didReceiveGameBalance skip the win summary and close through
        /// BalanceNormalClose.
        /// </summary>
        public virtual void recvWinNone(WinNone commMsg, long ticks)
        {
            Data.isWinNone = true;
            Data.ResetDelegatePlaying();
            UpdateDelegatePlaying();
            
            ResetCountdown();
            CloseListenCardView();
            CloseSelectOptionBar();
            CloseUrgePlayerTrashTalkView();

            // Resets the random avatar animations and the gyro origin, then signals a drawn game
            // and resets pending tile animations.
            PushToView(new RandomAnimPlayerModel() {Reset = true});
            PushToView(new GyroResetView.Model() { isResetOrigin = true });

            PushToView(new GameOverModel()
            {
                isDrawGame = true,
            });

            PushToView(new TileModel()
            {
                isReset = true,
            });
        }

        /// <summary>
        /// Updates the ready-to-win marker for any seat. The sound is muted when replaying history.
        /// </summary>
        public virtual void recvListeningState(ListeningState commMsg, long ticks)
        {
            PushToView(new ListenStateModel()
            {
                seat = Data.SeatIndexToSeatType(commMsg.seatIndex),
                isListen = commMsg.isReadyToWin,
                playSound = !Data.m_IsInGameHistroy
            });
            if (commMsg.seatIndex == Data.m_SeatIdx)
            {
                // In listening mode, losing readiness turns listening off and hides the button.
                // Outside listening mode, the button follows readiness, but after a gang it also
                // needs showListenViewAfterGangPai to agree.
                if (m_IsListening)
                {
                    if (!commMsg.isReadyToWin)
                    {
                        m_IsListening = false;
                        m_IsShowingListenCardView = false;
                    }
                }
                else
                {
                    m_IsShowingListenCardView = commMsg.isReadyToWin && (Data.isGangPai ? showListenViewAfterGangPai() : true);
                }
                RefreshTingPaiBtnView();

                // Reports to analytics whether the local player can declare ting.
                GAImportRoom.IsCanTingPai(commMsg.isReadyToWin);
            }
        }

        /// <summary>
        /// Default hook that allows the ting view after a gang; it can be overridden to suppress
        /// it.
        /// </summary>
        protected virtual bool showListenViewAfterGangPai()
        {
            return true;
        }

        /// <summary>
        /// Shows the next-game choice first, with SkipBalanceInGameResult as the callback, then
        /// records the winner, loser and winning tiles for the hand reveal and the balance.
        /// </summary>
        public virtual void recvWinPai(WinPai commMsg, long ticks)
        {
            PushToView(m_CommDataBase.GetNextGameModel(true, SkipBalanceInGameResult, true, false));
            PushToView(new RandomAnimPlayerModel() { Reset = true });
            CloseUrgePlayerTrashTalkView();

            Data.skipBalance = false;
            Data.isWinNone = false;
            Data.winnerWind = Data.SeatIndex2Wind(commMsg.seatIndex);
            Data.ResetDelegatePlaying();
            UpdateDelegatePlaying();
            ResetCountdown();

            Data.GetCharacterBySeatIndex(commMsg.seatIndex).isWinner = true;
            Data.GetCharacterBySeatIndex(commMsg.loserSeatIndex).isLoser = true;
            Data.winTileCodes = commMsg.winTileCodes;

            CloseListenCardView();
            CloseSelectOptionBar();

            // More than one winning tile is logged as an error and reported to analytics, except
            // during replay.
            if (commMsg.winTileCodes.Length > 1)
            {
                PrettyLog.Error("Mahjong.WinPai.Count:" + commMsg.winTileCodes.Length.ToString());
                if (!AppController.Instance.IsReplay)
                {
                    GA.Report("Mahjong", new string[] { "WinPai", "Count", commMsg.winTileCodes.Length.ToString() });
                }
            }

            PushToView(new TileModel()
            {
                cmd = TileCmd.BuildWinCmd(Data.SeatIndex2Wind(commMsg.seatIndex),
                    Data.SeatIndex2Wind(commMsg.loserSeatIndex),
                    TileDataList.MakeList(commMsg.winTileCodes, MakeMJTileContext)),
                isHistory = isInGameHistroy
            });

            // 取消选择操作
            PushToView(new TileSelectorModel()
            {
                cancelSelectOption = true
            });

            // 麻将动画播放事件结束重置  余留事件
            PushToView(new TileModel()
            {
                isReset=true
            });
        }

        /// <summary>
        /// Callback from the in-game next-game prompt. Either way skipBalance ends up true and the
        /// prompt is hidden: continuing starts the next game fast, declining finishes the game.
        /// </summary>
        private void SkipBalanceInGameResult(bool nextGame)
        {
            if (nextGame)
            {
                FastStartNextGame();
            }
            else
            {
                Data.skipBalance = true;
                PushToView(new Components.Game.NextGameModel() { show = false }, false);
                GameFinish();
            }
        }

        /// <summary>
        /// Marks the balance as skipped and hides the next-game prompt before the base class starts
        /// the next game.
        /// </summary>
        protected override void FastStartNextGame()
        {
            Data.skipBalance = true;
            PushToView(new Components.Game.NextGameModel() { show = false }, false);
            base.FastStartNextGame();
        }


        /// <summary>
        /// Stores a copy of the revealed hand. For the winner, each winning tile is removed once
        /// from the displayed hand (List.Remove drops the first match). For example, hand [3,3,7]
        /// with win tile [3] shows [3,7].
        /// </summary>
        public virtual void recvHandPai(HandPai commMsg, long ticks)
        {
            var character = Data.GetCharacterBySeatIndex(commMsg.seatIndex);

            character.handTileCodes = Utils.CopyArray(commMsg.tileCodes);

            var notWinTileCodes = new List<int>(commMsg.tileCodes);
            if (character.isWinner)
            {
                var winTileCodes = Data.winTileCodes;
                if (winTileCodes != null)
                {
                    winTileCodes.ForEach(d => { notWinTileCodes.Remove(d); });
                }
            }

            PushToView(new TileModel()
            {
                cmd = TileCmd.BuildShowHandCmd(Data.SeatIndex2Wind(commMsg.seatIndex), Data.winnerWind,
                    TileDataList.MakeList(notWinTileCodes.ToArray(), MakeMJTileContext)),
                isHistory = isInGameHistroy
            });
        }

        /// <summary>
        /// Tile clearing is queued as a zero-delay view step rather than called directly. Game time
        /// is recorded and in-game indicators are reset before either branch.
        /// </summary>
        public override void didReceiveGameBalance(TGameBalanceMsg msg, long receiveTimeTicks)
        {
            PushToView(new DelayTimeModel(0, TileManager.Instance.Clear));
            RecordGameTime();
            ResetGameStates();
            
            if (Data.isWinNone)
            {
                PushToView(new DelayTimeModel(0, BalanceNormalClose));
                return;
            }
            if (MahjongAudioSourceManager.Instance != null)
            {
                MahjongAudioSourceManager.Instance.gameOver();
            }
            // The balance array has PlayerCount slots and is indexed by seat type value, so every
            // seat type value must be below PlayerCount.
            var winBalanceModel = new WinBalanceModel()
            {
                playerBalances = new MJPlayerBalance[Data.PlayerCount],
            };
            bool anyPlayerWin = false;

            for (int i = 0; i < Data.PlayerCount; i++)
            {
                var character = Data.GetCharacterBySeatIndex(i);
                int seatIndex = (int)Data.SeatIndexToSeatType(i);
                var balance = buildPlayerBalance(character, (GameBase.TSeatType)seatIndex);
                winBalanceModel.playerBalances[seatIndex] = balance;
                // Only winners receive their hand groups, a copy of their hand tiles and their
                // win-type texts.
                if (character.isWinner)
                {
                    balance.handGroups = character.handGroups.ToArray();
                    balance.handTileCodes = (int[])character.handTileCodes.Clone();
                    balance.winStyleInfos = FormateWinTexts(Data.BalanceData, (GameBase.TSeatType)seatIndex);
                    anyPlayerWin = true;
                }
            }
            // Sorted from highest to lowest score, for example scores 10, -4, -6 in that order.
            // After sorting, the array order no longer follows the seats.
            Array.Sort(winBalanceModel.playerBalances, (a, b) => b.gameScore - a.gameScore);

            // With a winner, the win summary shows first and its callback opens the second balance
            // screen; with no winner that screen opens directly.
            if (anyPlayerWin)
            {
                winBalanceModel.callback = ShowBalance2;
                this.PushToView(winBalanceModel);
            }
            else
            {
                ShowBalance2();
            }
        }

        /// <summary>
        /// Clears the bottom seat's ready marker without sound, the urge view, the ting view and
        /// the delegate indicators.
        /// </summary>
        protected virtual void ResetGameStates()
        {
            PushToView(new ListenStateModel() { seat = GameBase.TSeatType.stBottom, isListen = false, playSound = false });
            CloseUrgePlayerTrashTalkView();    // 催促走玩家愤怒提示当前牌局结束关闭
            PushToView(new ListenCardView.Model()
            {
                isShowView = false
            });

            PushToView(new DelegatePlayingModel(false, 0, null));
        }

        /// <summary>
        /// Pairs win types with scores up to the shorter array. For example, types
        /// ["ZiMo","QiangGang"] with scores [8] give one entry "自摸" / "8". Unrecognized types show
        /// the generic "胡".
        /// </summary>
        protected virtual List<WinStyleInfo> FormateWinTexts(BalanceData balanceData, GameBase.TSeatType seatType)
        {
            int typeCount = Mathf.Min(balanceData.winType[(int)seatType].Length, balanceData.winScore[(int)seatType].Length);
            var winStyleInfos = new List<WinStyleInfo>(typeCount);
            for (int i = 0; i < typeCount; i++)
            {
                WinStyleInfo m = default;
                m.name = balanceData.winType[(int)seatType][i] switch
                {
                    "ZiMo" => "自摸",
                    "QiangGang" => "抢杠",
                    "DiangPao" => "点炮",
                    _ => "胡",
                };
                m.score = balanceData.winScore[(int)seatType][i].ToString();
                winStyleInfos.Add(m);
            }
            return winStyleInfos;
        }

        /// <summary>
        /// Generic so that overrides can build derived balance types. gameScore comes from
        /// BalanceData.totalScore at the seat's index.
        /// </summary>
        protected T buildPlayerBalance<T>(MahjongRoomCharacter character, GameBase.TSeatType seat) where T : MJPlayerBalance, new()
        {
            var model = new T();
            model.seat = seat;
            model.isWinner = character.isWinner;
            model.isPao = character.IsPao;
            model.info = character.MakeInfoViewModel();// 基类里面有一些值更新，还是用基类方法比较好
            model.changes = character.MakeInfoChangesModel(seat);
            model.gameScore = Data.BalanceData.totalScore[(int)seat];// 牌局总积分（玩家积分之和）
            return model;
        }

        protected virtual MJPlayerBalance buildPlayerBalance(MahjongRoomCharacter character, GameBase.TSeatType seat)
        {
            return buildPlayerBalance<MJPlayerBalance>(character, seat);
        }

        protected virtual BalanceModel buildBalanceModel()
        {
            return new BalanceModel();
        }

        /// <summary>
        /// Exit returns home. Otherwise tiles are cleared first; Queue starts the next game, and
        /// any other action closes the balance through OnBalanceFinish. Each path reports its own
        /// analytics event.
        /// </summary>
        protected virtual void BalanceFinish(BalanceAction action)
        {
            if (action == BalanceAction.Exit)
            {
                ReturnToHome();
                GAImportRoom.ExitFromBalance();
            }
            else
            {
                TileManager.Instance.Clear();
                if (action == BalanceAction.Queue)
                {
                    StartNextGame();
                    GAImportRoom.NextGameInBalance();
                }
                else
                {
                    OnBalanceFinish();    // 清除掉 开始下一局/房间明细/催促 数字人本局点赞 消息
                    GAImportRoom.NextGameByClickBG();
                }
            }
        }

        /// <summary>
        /// Used on the draw-game path: the view is reset, then the balance is finished with
        /// BalanceAction.None.
        /// </summary>
        protected void BalanceNormalClose()
        {
            ResetGameView();
            BalanceFinish(BalanceAction.None);
        }

        /// <summary>
        /// The array is indexed by seat type value, so seat types must map within PlayerCount.
        /// Every seat must have a character, because no null check is made here.
        /// </summary>
        protected void UpdateDelegatePlaying()
        {
            bool[] isDelegated = new bool[Data.PlayerCount];
            for (int i = 0; i < Data.PlayerCount; ++i)
            {
                GameBase.TGameRoomCharacter character = Data.getPlayerInfoBySeatIdx(i);
                GameBase.TSeatType seatType = Data.SeatIndexToSeatType(i);
                isDelegated[(int)seatType] = character.m_IsInSvrDelegate;
            }

            // Cancelling sends a delegate request with IsDelegate false.
            Action onCancel = () => requireCancelDelegate(new TRequestDelegateMsg { IsDelegate = false }, 0);
            PushToView(new DelegatePlayingModel { isDelegated = isDelegated, onCancel = onCancel });
        }

        protected void ClearDice()
        {
            PushToView(new DiceModel()
            {
                action = DiceModel.Action.Clear,
            });
        }

        /// <summary>
        /// Per-tile context attached to tile data; this default returns null for every code.
        /// </summary>
        protected virtual object MakeMJTileContext(int code)
        {
            return null;
        }

        /// <summary>
        /// Builds a gang or bu request for the pending prompt from the stored key. Any other action
        /// logs an error and sends nothing. Unlike reqPeng, it neither checks nor resets the action
        /// key.
        /// </summary>
        protected virtual void reqGangBu(TileAction action, GangInfo.Type type, int tileCode)
        {
            IGangBuGameRequest req = null;
            if (action == TileAction.Gang)
            {
                req = new Mahjong.Messages.Req.GangPai();
            }
            else if (action == TileAction.Bu)
            {
                req = new Mahjong.Messages.Req.BuZhangPai();
            }
            else
            {
                PrettyLog.Error($"杠补请求只支持action == Gang或Bu");
                return;
            }

            req.actionKey = Data.actionKey;
            req.roomName = Data.m_RoomName;
            req.seatIndex = Data.m_SeatIdx;
            req.info = new GangInfo(tileCode, type);

            PushToComm(req);
        }

        /// <summary>
        /// Pass reply to the pending prompt. Nothing is sent when CheckActionKey rejects the
        /// request, and the stored key is reset only after a send.
        /// </summary>
        protected virtual void reqCancelAction()
        {
            var req = new Mahjong.Messages.Req.NullPai()
            {
                actionKey = Data.actionKey,
                roomName = Data.m_RoomName,
                seatIndex = Data.m_SeatIdx
            };
            if (!CheckActionKey(req)) return;

            PushToComm(req);
            Data.ResetActionKey();
        }

        /// <summary>
        /// Claims a win on the stored prompt tile without a key check.
        /// </summary>
        protected virtual void reqWin()
        {
            var req = new Mahjong.Messages.Req.WinPai()
            {
                actionKey = Data.actionKey,
                roomName = Data.m_RoomName,
                seatIndex = Data.m_SeatIdx,
                tileCode = Data.actionTile
            };
            PushToComm(req);
        }

        protected virtual void reqEat(int[] tileCodes)
        {
        }

        /// <summary>
        /// Same key check and reset order as reqCancelAction, for a peng on the stored tile.
        /// </summary>
        protected virtual void reqPeng()
        {
            var req = new Mahjong.Messages.Req.PengPai()
            {
                actionKey = Data.actionKey,
                roomName = Data.m_RoomName,
                seatIndex = Data.m_SeatIdx,
                tileCode = Data.actionTile
            };
            if (!CheckActionKey(req)) return;

            PushToComm(req);
            Data.ResetActionKey();
        }

        /// <summary>
        /// Discards are refused while delegated. After a request is sent, the outgoing-card hook
        /// runs.
        /// </summary>
        protected virtual void reqDiscard(int tileCode)
        {
            // 托管状态不允许打牌
            if (isInDelegate)
            {
                return;
            }

            var req = new Mahjong.Messages.Req.DaPai()
            {
                roomName = Data.m_RoomName,
                seatIndex = Data.m_SeatIdx,
                tileCode = tileCode
            };
            PushToComm(req);

            UserReqOutCardHook();
        }

        /// <summary>
        /// Maps the three deck-draw types to -1 and any other type to 0; the value is passed to
        /// BuildDrawCmd as the draw index.
        /// </summary>
        protected virtual int GetDrawIndexBySeizeType(SeizeType type)
        {
            return type switch
            {
                SeizeType.TopDeck or SeizeType.OverDeck or SeizeType.BottomDeck => -1,
                _ => 0
            };
        }

        /// <summary>
        /// Resets the balance lights, switches the intro to the balance state and shows the second
        /// balance screen with share support, then runs the hook.
        /// </summary>
        protected void ShowBalance2()
        {
            PushToView(BalanceLightManagerView.Model.Reset);
            PushToView(new GameIntroModel(GameIntroModel.State.Balance,false));
            PushToView(BuildBalance2Model(shareCtrler));
            OnShowBalance2();
        }

        /// <summary>
        /// Returns one model per seat index, in seat order, with the seat always set. Seats without
        /// a character keep an otherwise empty model.
        /// </summary>
        protected override List<PlayerBalanceSecondModel> getPlayerBalanceSecondModels()
        {
            var playerCount = Data.PlayerCount;
            var pbSecondModels = new List<PlayerBalanceSecondModel>();

            for (var seatIndex = 0; seatIndex < playerCount; seatIndex++)
            {
                var bm = new PlayerBalanceSecondModel();
                pbSecondModels.Add(bm);
                var seat = Data.SeatIndexToSeatType(seatIndex);
                bm.seat = seat;
                if (Data.GetCharacterBySeatIndex(seatIndex) == null) continue;

                SetPlayerBalanceSecondModel(bm, seatIndex);
            }

            return pbSecondModels;
        }

        /// <summary>
        /// Fills the model from the joined player model and this game's changes, then adds flags
        /// for big win, FanPao and the dealer.
        /// </summary>
        protected virtual void SetPlayerBalanceSecondModel(PlayerBalanceSecondModel bm, int seatIndex)
        {
            var character = Data.GetCharacterBySeatIndex(seatIndex);
            if (character == null)
            {
                return;
            }

            bm.playerModelBeforeBalance = Data.GetPlayerModel(seatIndex, PlayerModel.Status.Joined);
            bm.playerInfoChangesModel = character.MakeInfoChangesModel(Data.SeatIndexToSeatType(seatIndex));

            if (bm.playerModelBeforeBalance.info != null)
            {
                // Puts back the balance before the change. For example, wuxing 120 after a +20
                // change is shown as 100.
                bm.playerModelBeforeBalance.forceWuxing = bm.playerModelBeforeBalance.info.UserInfo.wuxing -
                                                          bm.playerInfoChangesModel.moneyChange;
            }

            bm.isWon = IsPlayerWin(seatIndex);
            bm.isBigWin = IsPlayerBigWin(seatIndex);
            if (bm.isBigWin)
            {
                bm.playerFlagDatas.Add(new PlayerFlagData(PlayerFlag.BigWin));
            }

            if (character.IsPao)
            {
                bm.playerFlagDatas.Add(new PlayerFlagData(PlayerFlag.FanPao));
            }

            // The dealer gets BankerContinue with the repeat count when m_MakerTimes is above 0,
            // otherwise plain Banker.
            if (Data.m_MakerSeatIdx == seatIndex)
            {
                bm.playerFlagDatas.Add(Data.m_MakerTimes > 0
                    ? new PlayerFlagData(PlayerFlag.BankerContinue, Data.m_MakerTimes)
                    : new PlayerFlagData(PlayerFlag.Banker));
            }
        }

        /// <summary>
        /// A missing character counts as score 0.
        /// </summary>
        protected virtual int GetTotalScore(int seatIndex)
        {
            var character = Data.GetCharacterBySeatIndex(seatIndex);
            if (character == null) return 0;
            return character.totalScore;
        }

        /// <summary>
        /// Only a positive total counts as a win; 0 does not.
        /// </summary>
        protected virtual bool IsPlayerWin(int seatIndex)
        {
            return GetTotalScore(seatIndex) > 0;
        }

        /// <summary>
        /// Big win when the total reaches the configured threshold for the current game sign; the
        /// threshold value itself counts.
        /// </summary>
        protected virtual bool IsPlayerBigWin(int seatIndex)
        {
            return GetTotalScore(seatIndex) >= Configs.GetBigWinThreshold(AppController.GameSign);
        }

        /// <summary>
        /// Clears the share state and tiles, turns off ready-to-win on the South hand, resets tile
        /// input and refreshes the room players view.
        /// </summary>
        protected override void ResetGameView()
        {
            shareCtrler.ResetShareStatus();
            TileManager.Instance.Clear();
            TileManager.Instance.Hands[WindDirection.South].IsReadyToWin = false;
            TileInputManager.Instance.resetInteract();
            PushToView(new RoomPlayersModel(true));
        }
    }
}
