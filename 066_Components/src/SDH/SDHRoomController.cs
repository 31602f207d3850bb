using ChinesePokerAI;
using ChinesePokerAI.SDH;
using Common;
using Common.GameModel;
using Components;
using Components.Card;
using Components.Card.Updater;
using Components.GameAction;
using Components.GamePropsStore.Scripts.View;
using Components.GlobalScene;
using Components.PerspectiveBalance;
using Components.PlayerInfo;
using Components.Prop;
using Components.ServerEvent;
using Components.UserStoreInfo;
using GameBase;
using GameBase.Http;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem.Extends.Camera;
using Nornerio.CoreData.StoredItem.Extends.GameAction;
using Nornerio.CoreData.User;
using PDK;
using static SDH.Comm.Resp;
using SDH.View;
using PRISAVIO.View;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using Prop = Nornerio.CoreData.Prop.Property;
using StoredItem = Nornerio.CoreData.StoredItem;
using User = Components.User;

namespace SDH
{
    [PrettyLog.Provider("SDH", "RoomController", "red", "pink")]
    public class SDHRoomController : PokerRoomController<SDHRoomData>
    {
        private bool isGameResultDone;
        private bool isBalanceMsgDone;
        private bool isNeedIgnoreBalance;
        private bool isQuickQueue;
        private int lastestHistoryRound;

        private GlobalSceneController globalScene
        {
            get { return Components.App.controllerHub.GetSceneController(SceneType.GlobalDefault) as GlobalSceneController; }
        }

        /// <summary>
        /// Surrender skips showing the base cards in the 3DSREQW and 3DEQW variants, or when the
        /// local player is the dealer.
        /// </summary>
        private bool SkipShowBaseWhenSurrender
        {
            get
            {
                return Common.AppController.GameSign == "3DSREQW"
                    || Common.AppController.GameSign == "3DEQW"
                    || RoomData.m_SeatIdx == RoomData.m_MakerSeatIdx;
            }
        }

        #region overwrite
        public override void init(bool isSingleGame)
        {
            base.init(isSingleGame);
            if (!isSingleGame)
            {
                UpdateRoomPlayers();
            }
        }

        public override void updateActivePlayer(GameBase.TUpdateActivePlayerMsg msg,
            long receiveTimeTicks)
        {
            base.updateActivePlayer(msg, receiveTimeTicks);
            // Clears the bid display with a -1 score for seat 0 when no bid has been made yet, so
            // stale bids do not carry over.
            if (RoomData.IsNotAskScoreYet)
            {
                UpdateAskScore(score: -1, seatIndex: 0, isFromJiaoFenResult: false);
            }

            // Stage tips during bidding differ by variant: other players' turns show the bidding
            // tip, and the local player's own turn shows the not-started tip, which in effect
            // clears it.
            if (Common.AppController.GameSign.Equals("3DSREQW") ||
                Common.AppController.GameSign.Equals("3DEDH") ||
                Common.AppController.GameSign.Equals("3DSDH"))
            {
                if (RoomData.GamePhase == SDHGamePhase.AskingScore)
                {
                    if (msg.SeatIndex != RoomData.m_SeatIdx)
                    {
                        PushMsgToSendQueue(new GameStageTipsView.Model(SDHGamePhase.AskingScore));
                    }
                    else
                    {
                        PushMsgToSendQueue(new GameStageTipsView.Model(SDHGamePhase.NotStarted));
                    }
                }
            }
        }

        /// <summary>
        /// Only one of the two gates for finishing the game; the other is set when the result view
        /// calls its onComplete.
        /// </summary>
        public override void didReceiveGameBalance(GameBase.TGameBalanceMsg msg, long receiveTimeTicks)
        {
            SaveBalanceSimpleModel();
            PushMsgToSendQueue(new GameOverView.Model());
            RecordGameTime();
            RoomData.GamePhase = SDHGamePhase.ShowBalance;
            ResetCountdown();
            isBalanceMsgDone = true;
            FinishGameIfCan();
        }

        private void SaveBalanceSimpleModel()
        {
            var player = RoomData.getPlayerInfoBySeatIdx(selfSeatIdx);
            m_CommDataBase.m_BalanceSimpleModel = new BalanceSimpleModel()
            {
                unitName = string.Empty,
                multiple = default(long?),
                moneyChange = player.m_WonChip,
                isWinner = RoomData.IsPlayerWin(selfSeatIdx)
            };
        }

        /// <summary>
        /// Player info updates are ignored from Calculate onward; see the note below.
        /// </summary>
        public override void RefreshUserViewOnReceiveMsg(GameBase.TUpdatePlayerBaseInfoMsg msg)
        {
            if (RoomData.GamePhase >= SDHGamePhase.Calculate)
            {
                return; // 反正结算后(包括结算中和结算)玩家没有离场的情况
                        // 不在这个阶段的话，玩家坐下/退出的时候会来更新这里，如果凌晨十二点没有重登的时候会导致闪退（因为AppController.Instance.LoginInfo被刷成null了）
            }
            RoomData.updatePlayerBaseInfo(msg.Character);
            UpdateRoomPlayers();
        }

        /// <summary>
        /// Queue state matters only before a game starts; once started, the phase must not drop
        /// back to Queueing or NotStarted.
        /// </summary>
        public override void didReceiveSelfIsQueueing(GameBase.TUpdateSelfQueueMsg msg, long ticks)
        {
            if (RoomData.m_GameStarted)
            {
                return;
            }
            if (msg.IsQueue)
            {
                RoomData.GamePhase = SDHGamePhase.Queueing;
            }
            else
            {
                RoomData.GamePhase = SDHGamePhase.NotStarted;
            }

            base.didReceiveSelfIsQueueing(msg, ticks);
        }

        public override void didReceivePlayerJoinRoom(GameBase.TPlayerJoinRoomMsg msg, long receiveTimeTicks)
        {
            if (msg.seatIndex == selfSeatIdx)
            {
                RoomData.GamePhase = SDHGamePhase.Joined;
            }
            base.didReceivePlayerJoinRoom(msg, receiveTimeTicks);
        }

        public override void didReceiveGameStarted(GameBase.TGameStartMsg msg, long receiveTimeTicks)
        {
            RoomData.GamePhase = SDHGamePhase.Started;
            RoomData.GotScore = 0;
            RoomData.GotScoreRank = ScoreRank.DealerWin3;
            base.didReceiveGameStarted(msg, receiveTimeTicks);

            PushMsgToSendQueue(new GameStartView.Model());
            PushMsgToSendQueue(new GameStageTipsView.Model(RoomData.GamePhase));
        }

        /// <summary>
        /// If the local player leaves, every other seat is blanked; if someone else leaves, only
        /// that seat is blanked.
        /// </summary>
        public override void didReceivePlayerExitRoom(GameBase.TPlayerExitRoomMsg msg, long receiveTimeTicks)
        {
            base.didReceivePlayerExitRoom(msg, receiveTimeTicks);
            var isSelf = msg.SeatIndex == selfSeatIdx;
            UpdateRoomPlayers((seatIndex, player) =>
            {
                if (isSelf && seatIndex != msg.SeatIndex)
                {
                    player.info = PlayerInfoViewModel.Empty;
                    return;
                }
                if (!isSelf && seatIndex == msg.SeatIndex)
                {
                    player.info = PlayerInfoViewModel.Empty;
                }
            });
        }

        /// <summary>
        /// Once a game has moved past NotStarted, an exit message does not close the room.
        /// </summary>
        override protected bool DontQuitOnExitMsg()
        {
            return base.DontQuitOnExitMsg()
                || RoomData.GamePhase > SDHGamePhase.NotStarted;
        }

        override protected void processUpdateAllUserInfos()
        {
            UpdateRoomPlayers();
        }

        public override void didReceivePlayerRunaway(GameBase.TPlayerRunawayMsg msg, long receiveTimeTicks)
        {
            base.didReceivePlayerRunaway(msg, receiveTimeTicks);
            UpdateRoomPlayers();
        }

        public override void didReceivePlayerComeback(GameBase.TPlayerComebackMsg msg, long receiveTimeTicks)
        {
            base.didReceivePlayerComeback(msg, receiveTimeTicks);
            UpdateRoomPlayers();
        }

        public override void didReceiveUpdateAllPlayerCountdown(TUpdateAllPlayerCountdownMsg msg, long receiveTimeTicks)
        {
            base.didReceiveUpdateAllPlayerCountdown(msg, receiveTimeTicks);
            ResetUrgeTrashTalkLastSendTime();
        }
        #endregion

        #region receive
        /// <summary>
        /// The phase passes through DealCards only briefly so the countdown is reset under it, then
        /// moves on to AskingScore.
        /// </summary>
        public void didReceiveFaPai(FaPai msg, long receiveTimeTicks)
        {
            RoomData.GamePhase = SDHGamePhase.DealCards;
            this.ResetCountdown();
            RoomData.GamePhase = SDHGamePhase.AskingScore;
            playerDealCards(msg.seatIndex, msg.cards);
            // Each player's hand arrives as its own message; the deal animation runs once when the
            // last expected hand has come in.
            if (this.isDealCardFinish())
            {
                SetToPlayCard(isInGameHistroy);
                this.DealCard();
            }
        }

        /// <summary>
        /// Every player sees the bidding phase, but only the seat being asked opens the bid panel.
        /// </summary>
        public void didReceiveJiaoFenSelect(JiaoFenSelect msg, long receiveTimeTicks)
        {
            RoomData.GamePhase = SDHGamePhase.AskingScore;
            if (msg.seatIndex != RoomData.m_SeatIdx)
            {
                return;
            }
            StartAskScore(msg.maxScore, msg.mustBid);
        }

        public void didReceiveJiaoFen(JiaoFen msg, long receiveTimeTicks)
        {
            RoomData.GamePhase = SDHGamePhase.AskingScore;
            UpdateAskScore(msg.score, msg.seatIndex, isFromJiaoFenResult: true);
        }

        /// <summary>
        /// The dealer seat is set before the players refresh, so the dealer view already reflects
        /// the new maker seat.
        /// </summary>
        public void didReceiveJiaoFenResult(JiaoFenResult msg, long receiveTimeTicks)
        {
            PushMsgToSendQueue(new JiaoFenOverView.Model());
            RoomData.GamePhase = SDHGamePhase.AskScoreEnd;
            ResetCountdown();
            RoomData.m_MakerSeatIdx = msg.dealerSeatIndex;
            RoomData.AskScore = msg.score;
            RoomData.Multiplier = msg.multiplier;
            UpdateRoomPlayers();
            FinishAskScore(RoomData.AskScore, RoomData.Multiplier);
            RoomData.GamePhase = SDHGamePhase.ChooseHostBegin;
        }

        public void didReceiveJiaoZhuSelect(JiaoZhuSelect msg, long receiveTimeTicks)
        {
            StartChooseHost(RoomData.SeatIndexToSeatType(msg.seatIndex));
        }

        public void didReceiveJiaoZhu(JiaoZhu msg, long receiveTimeTicks)
        {
            RoomData.GamePhase = SDHGamePhase.ChooseHostEnd;
            ResetCountdown();

            // An empty stage tip model clears the current tip.
            PushMsgToSendQueue(default(GameStageTipsView.Model));
            RoomData.GamePhase = SDHGamePhase.PickBaseCardsBegin;
            var hostType = (TCardColor)msg.hostType;
            RoomData.SetHostInfo(hostType);
            UpdateHost(msg.seatIndex, msg.hostType);
            // Only the dealer picks cards to bury.
            if (RoomData.m_MakerSeatIdx == RoomData.m_SeatIdx)
            {
                StartChooseBaseCards();
            }

            InitUrgePlayerTrashTalkView();
            RefreshTrashTalkView(canShow: true);

            PushMsgToSendQueue(new JiaoZhuOverView.Model());
        }

        public void didReceiveBasePaiGet(BasePaiGet msg, long receiveTimeTicks)
        {
            playerDealCards(msg.seatIndex, msg.cards);
            CatchBaseCards(RoomData.SeatIndexToSeatType(msg.seatIndex), msg.cards);
        }

        public void didReceiveBasePaiGetShow(BasePaiGetShow msg, long receiveTimeTicks)
        {
            ShowBaseCardsWhenSurrender(RoomData.SeatIndexToSeatType(msg.seatIndex),
                originalCards: msg.originalCards, userPutCards: msg.userPutCards);
        }

        /// <summary>
        /// Removes the buried cards from the burying player's hand before animating them to the
        /// base area.
        /// </summary>
        public void didReceiveBasePai(BasePai msg, long receiveTimeTicks)
        {
            RoomData.GamePhase = SDHGamePhase.PickBaseCardsEnd;
            ResetCountdown();
            RoomData.GamePhase = SDHGamePhase.Playing;
            RoomData.BaseCards = msg.cards;
            RoomData.getPlayerInfoBySeatIdx(msg.seatIndex).delCards(msg.cards);
            UpdateBaseCards(RoomData.SeatIndexToSeatType(msg.seatIndex), msg.cards);
            PushMsgToSendQueue(new GameStageTipsView.Model(RoomData.GamePhase));
        }

        public void didReceiveGiveUpAllow(GiveUpAllow msg, long receiveTimeTicks)
        {
            if (msg.seatIndex == RoomData.m_SeatIdx) // self
            {
                UpdateGiveUpEnabled(msg.isAllowed);
            }
        }

        public void didReceiveGiveUp(GiveUp msg, long receiveTimeTicks)
        {
            RoomData.GamePhase = SDHGamePhase.GameOver;
            ResetCountdown();
            PlayerGiveUp(msg.seatIndex);
            PushMsgToSendQueue(new GameStageTipsView.Model(RoomData.GamePhase));
            RoomData.ResetDelegatePlaying();
            UpdateDelegatePlaying(true);
        }

        /// <summary>
        /// The hook runs for every seat; the rest runs only when it is the local player's turn and
        /// they are not on auto-play.
        /// </summary>
        public void didReceiveDaPaiSelect(DaPaiSelect msg, long receiveTimeTicks)
        {
            OutCardSelectHook(msg.seatIndex, false);

            if (msg.seatIndex != RoomData.m_SeatIdx)
            {
                return;
            }
            if (isInDelegate)
            {
                return;
            }
            var currentRound = msg.round;
            // The round is stored here so the outgoing play request is tagged with the round the
            // server asked about.
            RoomData.Round = currentRound;
            var advisor = TCardsMacth.GetAdvisor(msg.requiredCards, msg.legalPairs);
            Func<TCardNo[], bool> validator = null;
            // The round leader is checked only against the trump info; a follower must also match
            // the required type, count and cards given the current hand.
            if (msg.isRoundLeader)
            {
                validator = TCardsMacth.GetLeaderValidator(RoomData.HostInfo);
            }
            else
            {
                validator = TCardsMacth.GetFollowerValidator(RoomData.HostInfo,
                    RoomData.getPlayerInfoBySeatIdx(RoomData.m_SeatIdx).remainCards, msg.requiredType, msg.requiredCount,
                    msg.requiredCards, msg.legalPairs);
            }
            StartOutCard(advisor, validator);
        }

        public void didReceiveDaPaiError(DaPaiError msg, long receiveTimeTicks)
        {
            OutCardError(msg.seatIndex, msg.requestedCards, msg.acceptedCards);
        }

        public void didReceiveDaPai(DaPai msg, long receiveTimeTicks)
        {
            OutCardHook(msg.seatIndex, false);

            // The play is recorded in history before the animation is queued.
            playerOutCards(msg.seatIndex, msg.round, msg.cards);
            OutCard(msg.seatIndex, msg.cards, RoomData.SeatIndexToSeatType(msg.winnerSeatIndex), msg);

            // Some players may receive the result message ahead of the playing message,
            // thus decisions may be decide ahead of time.
            RoomData.IsRoundLeaderPlaying = false;
        }

        /// <summary>
        /// Marks the next play as a lead, so the lead voice rules apply to it.
        /// </summary>
        public void didReceiveDaPaiResult(DaPaiResult msg, long receiveTimeTicks)
        {
            RoomData.IsRoundLeaderPlaying = true;
            RoundResult(RoomData.SeatIndexToSeatType(msg.winnerSeatIndex), msg.isScored, msg.scoredCards);
            if (msg.isScored)
            {
                UpdateScoreCards(msg.scoredCards);
                RoomData.AddScoreCards(msg.scoredCards);
            }
            RefreshLastestOutCardHistoryRound(msg.round);
        }

        /// <summary>
        /// Auto-play is cleared because the round is over once the bottom cards are dug.
        /// </summary>
        public void didReceiveDigPaiResult(DigPaiResult msg, long receiveTimeTicks)
        {
            RoomData.GamePhase = SDHGamePhase.DigBaseCards;
            this.ResetCountdown();
            RoomData.ResetDelegatePlaying();
            UpdateDelegatePlaying(false);
            RoomData.BaseCards = msg.baseCards;
            RoomData.IsDigged = true;
            ShowBaseCards(msg.baseCards);
            DigResult(RoomData.SeatIndexToSeatType(msg.winnerSeatIndex), msg.isScored, msg.scoredCards, msg.multiplier);
            if (msg.isScored)
            {
                UpdateScoreCards(msg.scoredCards);
                RoomData.AddScoreCards(msg.scoredCards);
            }
        }

        /// <summary>
        /// Duplicate achievements are ignored so the score view does not replay an animation that
        /// has not changed.
        /// </summary>
        public void didReceiveAchievement(Achievement msg, long receiveTimeTicks)
        {
            if (msg.earnedScore == RoomData.GotScore && msg.rank == RoomData.GotScoreRank)
            {
                return;
            }

            var isRankChanged = RoomData.UpdateGotScore(msg.earnedScore, msg.rank);
            UpdateScore(msg.earnedScore, msg.rank, isRankChanged);
        }

        public void didReceiveAdvanceBalance(AdvanceBalance msg, long receiveTimeTicks)
        {
            RoomData.ResetDelegatePlaying();
            UpdateDelegatePlaying(true);
            this.ResetCountdown();
            PushToView(new AdvanceBalanceModel() { visible = true });
        }

        public void didReceiveZhuInfo(ZhuInfo msg, long receiveTimeTicks)
        {
            PushMsgToSendQueue(
                new HostCountInfo((int)RoomData.SeatIndexToSeatType(msg.seatIndex), msg.hostCount, msg.hostPairCount));
        }

        public void didReceiveChongGuan(ChongGuan msg, long receiveTimeTicks)
        {
            // Tax reporting is skipped during replays.
            if (!Common.AppController.Instance.IsReplay)
            {
                GAImportRoom.CardTax(msg.tax, RoomData.serverInfo.safeId);
            }
            UpdateRoomPlayers();
            var seat = RoomData.SeatIndexToSeatType(msg.seatIndex);
            var changes = new List<MoneyChangeModel.Change>();
            // The array index is a server seat index, which is converted to a table position for
            // the view.
            for (var i = 0; i < msg.moneyChanges.Length; i++)
            {
                var delta = msg.moneyChanges[i];
                changes.Add(new MoneyChangeModel.Change()
                {
                    index = (int)RoomData.SeatIndexToSeatType(i),
                    delta = msg.moneyChanges[i],
                });

                RoomData.getPlayerInfoBySeatIdx(i).ChangeWuxingInGame(delta);
            }

            PushMsgToSendQueue(new ChongGuanModel()
            {
                seatModel = TableUtils.OldGameSeatModel,
                index = (int)seat,
                level = msg.level,
                cardActon = new CardCmds(CardAreaType.Hand, (int)seat, msg.cards, CardAction.Null,
                    CardAreaType.HandShow, (int)seat, isHistory: isInGameHistroy),
                moneyChange = new MoneyChangeModel(changes.ToArray()),
                cameraType = GetCameraType(CameraId.GameShowRushLevel)
            });
        }

        public void didReceiveWinFan(WinFan msg, long receiveTimeTicks)
        {
            RoomData.GamePhase = SDHGamePhase.ShowGameResult;
            UpdateRoomPlayers();
            ResetCountdown();
            RoomData.UpdateGotScore(msg.earnedScore, msg.rank);
            RoomData.IsDealerGiveUp = msg.isGivenUp;
            RoomData.WinLevel = msg.level;
            ShowGameResult(msg.dealerSeatIndex, msg.rank);
        }
        #endregion

        #region send
        private void reqAskScore(int score)
        {
            var msg = new Comm.Req.JiaoFenSelect(m_CommDataBase.m_RoomName, m_CommDataBase.m_SeatIdx, score);
            PushMsgToSendQueue(msg);
            //埋点
            var topic = Components.DataCenter.ExtendGlobalDataCenter.BuildActionClickTopic(Components.App.database, Components.Topic.ActionTopic.ClickId.Bid, "AskScore:" + score, null, null);
            Components.App.Topics.Publish(topic);
        }

        private void reqChooseHost(TCardHostType host)
        {
            var msg = new Comm.Req.JiaoZhuSelect(m_CommDataBase.m_RoomName, m_CommDataBase.m_SeatIdx, host);
            PushMsgToSendQueue(msg);
            //埋点
            var topic = Components.DataCenter.ExtendGlobalDataCenter.BuildActionClickTopic(Components.App.database, Components.Topic.ActionTopic.ClickId.Bid, "ChooseHost:" + host, null, null);
            Components.App.Topics.Publish(topic);
        }

        private void reqBaseCard(IEnumerable<TCardNo> cards)
        {
            var msg = new Comm.Req.BasePai(m_CommDataBase.m_RoomName, m_CommDataBase.m_SeatIdx, cards);
            PushMsgToSendQueue(msg);
        }

        private void reqGiveUp()
        {
            var msg = new Comm.Req.GiveUp(m_CommDataBase.m_RoomName, m_CommDataBase.m_SeatIdx);
            PushMsgToSendQueue(msg);
        }

        private void reqOutCard(TCardNo[] cards)
        {
            var msg = new Comm.Req.DaPai(m_CommDataBase.m_RoomName, m_CommDataBase.m_SeatIdx, RoomData.Round, cards);
            PushMsgToSendQueue(msg);
        }
        #endregion

        #region room
        /// <summary>
        /// During dealing and bidding no real dealer is known yet, so the room shows a placeholder
        /// dealer.
        /// </summary>
        private bool IsFakeDealer(SDHGamePhase phase)
        {
            switch (phase)
            {
                case SDHGamePhase.Started:
                case SDHGamePhase.DealCards:
                case SDHGamePhase.AskingScore:
                    return true;
            }
            return false;
        }

        #region common
        private void UpdateRoomPlayers(Action<int, PlayerInfoModel> dataHandler = null, bool populateChanges = false)
        {
            UpdateRoomPlayers(IsFakeDealer(RoomData.GamePhase), CanHideSelfInfo(RoomData.GamePhase),
                dataHandler, populateChanges);
        }

        /// <summary>
        /// The local progress bar can be hidden only while a game is in progress; before joining
        /// and after the result it is always kept.
        /// </summary>
        private bool CanHideSelfInfo(SDHGamePhase phase)
        {//如果你是闲家则任何阶段你自己的进度条都可以藏起来  如果你是庄家 当你的牌组进行最终确认后 你的进度条仍会保留  直至结算结束
            switch (phase)
            {
                case SDHGamePhase.NotStarted:
                case SDHGamePhase.Queueing:
                case SDHGamePhase.Joined:
                case SDHGamePhase.ShowGameResult:
                case SDHGamePhase.ShowBalance:
                case SDHGamePhase.GameOver:
                    return false;
            }
            return true;
        }
        #endregion

        #region base card
        private void ShowBaseCards(TCardNo[] cards)
        {
            PushMsgToSendQueue(default(GameStageTipsView.Model));
            PushMsgToSendQueue(new CardCmds(CardAreaType.Base, 0, cards, CardAction.PutBase, CardAreaType.Base, 0, isHistory: isInGameHistroy));
            ChangeBaseLayout(false, switchNow: true);
        }

        /// <summary>
        /// Moves the dealer's shown hand cards and the base cards into temp area 1, then resets all
        /// card areas.
        /// </summary>
        private void ShowBaseCardsWhenSurrender(TSeatType seatType, TCardNo[] originalCards, TCardNo[] userPutCards)
        {
            if (SkipShowBaseWhenSurrender)
            {
                return;
            }
            TCardsMacth.MatchCards(originalCards, userPutCards, out var cardnoToBaseViewModel, out var cardnoToHandShowViewModel);
            PushMsgToSendQueue(new BasePaiModel()
            {
                cardActon = new CardCmds(new CardMove[]
                {
                    new CardMove(CardAreaType.Hand, (int)seatType, cardnoToHandShowViewModel, CardAction.Out, CardAreaType.Temp, 1),
                    new CardMove(CardAreaType.Base, 0, cardnoToBaseViewModel, CardAction.Out, CardAreaType.Temp, 1),
                }, isInGameHistroy)
            });

            PushMsgToSendQueue(new CardCmds { reset = true, isHistory = isInGameHistroy });
        }
        private void ChangeBaseLayout(bool canSwitch, bool switchNow = false)
        {
            PushMsgToSendQueue(new SwitchRight { type = CardAreaType.Base, can = canSwitch, switchNow = switchNow });
        }
        #endregion

        #region deal
        private void InitDealer(int count)
        {
            PushMsgToSendQueue(new CardDealerModel(count, isInHistory:isInGameHistroy));
        }

        /// <summary>
        /// Each seat's current hand is sent from the init pile to its table position; the dealer
        /// pile is sized to the total number of cards.
        /// </summary>
        private void DealCard()
        {
            var playerCount = RoomData.PlayerCount;
            var moves = new CardMove[playerCount];
            var totalCardCount = 0;
            for (var i = 0; i < playerCount; i++)
            {
                moves[i] = new CardMove(CardAreaType.Init, 0, getPlayerInfoBySeatIdx(i).remainCards, CardAction.Deal,
                    CardAreaType.Hand, (int)RoomData.SeatIndexToSeatType(i));

                totalCardCount += moves[i].cards.Length;
            }
            InitDealer(totalCardCount);
            // Card sounds are skipped during history replay, and -1 marks the callback as not tied
            // to a seat.
            PushMsgToSendQueue(new CardCmds(moves, isInGameHistroy,
                isInGameHistroy ? default(Action<ICardObject[], CardAction>) : CardsInCallback(-1)));
        }
        #endregion

        #region TrashTalk
        private void RefreshTrashTalkView(bool canShow)
        {
            PushToView(new TrashTalkManager.Model(
                        canShow: canShow,
                        onClickTrashTalk: OnClickTrashTalk,
                        onClickPropStoreInTrashTalk: OnClickPropStoreInTrashTalk,
                        onClickPropBuyInTrashTalk: OnClickPropBuyInTrashTalk,
                        onClickPropUseInTrashTalk: OnClickPropUseInTrashTalk
                    ));
        }

        /// <summary>
        /// Only region trash talk is sent. A plain TrashTalk, as FinishAskScore passes, sends
        /// nothing.
        /// </summary>
        private void OnClickTrashTalk(TrashTalk trashTalk)
        {
            var regionTrashTalk = trashTalk as TrashTalkWithRegion;
            if (regionTrashTalk != null)
            {
                // 发信息给服务器，要不要显示取决于服务器端配置
                foreach (var playerName in RoomData.GetAllPlayersName)
                {
                    if (!string.IsNullOrEmpty(playerName))
                    {
                        ObservableHttp.ForceRun<SendEventResp>(
                            ClientSendEventComm.SendTrashTalkEvent(playerName, trashTalk.id, regionTrashTalk.regionId));
                    }
                }
            }
        }

        private void OnClickPropStoreInTrashTalk(Func<Nornerio.CoreData.Prop.PropertySeed, bool> filter)
        {
            if (filter == null)
            {
                globalScene.userCtrler.ClickOpenStoreAndLoadingView(LoadingViewType.StoreEntryInTrashTalk,
                   PropertyRewardType.Props,
                   StoredItem.StoredItemType.Voice);
            }
            else
            {
                globalScene.userCtrler.ClickOpenStoreAndLoadingView(LoadingViewType.StoreEntryInTrashTalk, new PropStoreCtrler.Option()
                {
                    Filter = filter
                });
            }
        }

        private void OnClickPropBuyInTrashTalk(Nornerio.CoreData.Prop.PropertySeed seed)
        {
            globalScene.PropStoreCtrler.ShowSeedPanel(seed, PropEffectMode.Store);
        }

        private void OnClickPropUseInTrashTalk(Nornerio.CoreData.Prop.Property prop)
        {
            globalScene.propUseCtrler.UseProperty(prop)
                .Subscribe(effect =>
                {
                    globalScene.packageCtrler.RefreshFastPropPackage();
                });
        }
        #endregion

        #region score
        private void StartAskScore(int maxScore, bool mustAsk)
        {
            RefreshTrashTalkView(canShow: false);
            PrettyLog.Log("self ask");
            // The state from the last bid is cleared before checking whether this is the first
            // bid, so the panel flags are correct.
            RoomData.ResetPlayerAskedScoresIfNecessary();
            var isFirstAskScore = RoomData.IsNotAskedYet();
            PushMsgToSendQueue(new AskScore3DView.Model
            {
                isTempHide = false,
                isSelf = true,
                isFirstAsk = isFirstAskScore,
                mustAsk = mustAsk,
                maxScore = maxScore,
                onAsk = reqAskScore,
                isHistory = isInGameHistroy,
            });

            if (isFirstAskScore)
            {
                if (Common.AppController.GameSign.Equals("3DEQW"))
                {
                    PushMsgToSendQueue(new GameStageTipsView.Model(SDHGamePhase.AskingScore));
                }
            }
        }

        /// <summary>
        /// Seat index -1 clears the display; the asked scores are indexed by table position, not
        /// server seat.
        /// </summary>
        private void UpdateAskScore(int score, int seatIndex, bool isFromJiaoFenResult)
        {
            RoomData.UpdatePlayerAskedScores(seatIndex, score);
            var playerScores = RoomData.GetAskedScores();
            PushMsgToSendQueue(new AskScore3DView.Model
            {
                isTempHide = true,
                isFirstAsk = RoomData.IsNotAskedYet(),
                isSelf = false,
                askedScore = score,
            });
            if (RoomData.IsNotAskedYet())
            {
                if (Common.AppController.GameSign.Equals("3DEQW"))
                {
                    PushMsgToSendQueue(new GameStageTipsView.Model(SDHGamePhase.AskingScore));
                }
            }
            var seat = RoomData.SeatIndexToSeatType(seatIndex);
            PushMsgToSendQueue(new AskedScoreView.Model()
            {
                seat = (int)seat,
                askedScore = playerScores[(int)seat],
                isHistory = isInGameHistroy,
                playVoice = isFromJiaoFenResult
            });
        }

        private void FinishAskScore(int score, int multiplier)
        {
            PrettyLog.Log("finish ask: {0}", score);

            OnClickTrashTalk(new TrashTalk());

            PushMsgToSendQueue(new AskedScoreView.Model() { reset = true });
            PushMsgToSendQueue(new AskScore3DView.Model() { isReset = true });
            PushMsgToSendQueue(new AskScoreView.Model()
            {
                host = RoomData.SeatIndexToSeatType(RoomData.m_MakerSeatIdx),
                visible = true,
                score = new PlayerScore() { score = score, voice = RoomData.GetVoiceInfo(RoomData.m_MakerSeatIdx) },
                multiple = multiplier,
                isHistory = isInGameHistroy
            });
            PushMsgToSendQueue(new GotScoreView.Model()
            {
                score = 0,
                rank = ScoreRank.DealerWin3,
                isRankChanged = false,
                isHistory = isInGameHistroy
            });
        }
        #endregion

        #region choose host
        private void CatchBaseCards(TSeatType seat, TCardNo[] cards)
        {
            // Seat 0 is the local player; the base cards are face-up to others only in these two
            // variants.
            var isShowBaseCards = seat != 0
                && (Common.AppController.GameSign == "3DSREQW"
                    || Common.AppController.GameSign == "3DEQW");
            if (isShowBaseCards)
            {
                ShowBaseCards(cards);
            }
            PushMsgToSendQueue(new CardCmds(CardAreaType.Base, 0, cards, CardAction.GetBase, CardAreaType.Hand, (int)seat, isHistory: isInGameHistroy,
                onCardsIn: isInGameHistroy ? default(Action<ICardObject[], CardAction>) : CardsInCallback(-1)));
            if (isShowBaseCards)
            {
                ChangeBaseLayout(false, switchNow: true);
            }
        }

        private void StartChooseHost(TSeatType seat)
        {
            // Only the local player, seat 0, holds the base cards while choosing trump; everyone
            // else sees the other-choosing phase.
            var hasBase = seat == 0;
            PushMsgToSendQueue(new HostView.Model
            {
                phase = hasBase ? HostView.Model.Phase.SelfChoosing : HostView.Model.Phase.OtherChoosing,
                onChooseHost = reqChooseHost,
                isHistory = isInGameHistroy
            });
            PushMsgToSendQueue(new GameStageTipsView.Model(SDHGamePhase.ChooseHostBegin));
            if (hasBase)
            {
                PushMsgToSendQueue(new ChooseHostView.Model { onChooseHost = reqChooseHost, isHistory = isInGameHistroy });
            }
        }

        private void UpdateHost(int seatIndex, TCardHostType hostType)
        {
            PushMsgToSendQueue(new HostView.Model
            {
                phase = HostView.Model.Phase.Complete,
                hostType = hostType,
                voice = RoomData.GetVoiceInfo(seatIndex),
                isHistory = isInGameHistroy
            });

            PushMsgToSendQueue(new ChooseHostView.Model { reset = true });
            PushMsgToSendQueue(new ShowHostView.Model
            {
                hostType = hostType,
                seat = RoomData.SeatIndexToSeatType(seatIndex),
                voiceInfo = RoomData.GetVoiceInfo(seatIndex),
                isHistory = isInGameHistroy,
                cameraType = GetCameraType(CameraId.GameShowTrumpSuit),
            });
            PushMsgToSendQueue(new GameStageTipsView.Model(SDHGamePhase.PickBaseCardsBegin));
        }

        /// <summary>
        /// Any failure while reading camera settings falls back to no special camera, so a play is
        /// never stopped by it.
        /// </summary>
        private CameraType GetCameraType(CameraId cameraId)
        {
            try
            {
                var userInfo = Components.App.database.UserInfo;
                return (userInfo != null)
                    ? Components.UserStoreInfo.ExtendStoredItemHub.GetValidCameraType(userInfo, Components.App.database, cameraId)
                    : CameraType.None;
            }
            catch (Exception ex)
            {
                DebugWrapper.LogException(ex);
                return CameraType.None;
            }
        }

        private void StartChooseBaseCards()
        {
            PushMsgToSendQueue(new CardSelectModel()
            {
                cardArea = CardAreaType.Hand,
                cardAreaIndex = 0,
                action = CardAction.PutBase,
                canSelect = true,
                validator = cards => { return cards.Length == 8; },
                selector = cards =>
                {
                    PushMsgToSendQueue(new Comm.Req.BasePai(m_CommDataBase.m_RoomName, m_CommDataBase.m_SeatIdx, cards));
                }
            });
        }

        private void UpdateBaseCards(TSeatType seat, TCardNo[] cards)
        {
            if (seat == 0) // self
            {
                PushMsgToSendQueue(new CardSelectModel { cardArea = CardAreaType.Hand, cardAreaIndex = 0, canSelect = false }); // reset
            }

            PushMsgToSendQueue(new CardCmds(CardAreaType.Hand, (int)seat, cards, CardAction.PutBase, CardAreaType.Base, 0, isHistory: isInGameHistroy,
                onCardsIn: isInGameHistroy ? default(Action<ICardObject[], CardAction>) : CardsInCallback(-1)));
            // Only the dealer can switch the base layout.
            if (RoomData.m_SeatIdx == RoomData.m_MakerSeatIdx) // 玩家才可切换
            {
                ChangeBaseLayout(true);
            }
        }
        #endregion

        #region surrender

        private void UpdateGiveUpEnabled(bool allowGiveUp)
        {
            var model = new GiveUpView.Model
            {
                canGiveUp = allowGiveUp,
                onGiveUp = reqGiveUp
            };
            PushMsgToSendQueue(model);
        }

        /// <summary>
        /// Resets selection and host views. When the base is not shown for this surrender, card
        /// areas are reset right away instead of waiting for the base-show message.
        /// </summary>
        private void PlayerGiveUp(int seatIndex)
        {
            PushMsgToSendQueue(new CardSelectModel { cardArea = CardAreaType.Hand, cardAreaIndex = 0, canSelect = false }); // reset
            PushMsgToSendQueue(new HostView.Model { phase = HostView.Model.Phase.GiveUp });
            PushMsgToSendQueue(new GameStageTipsView.Model(SDHGamePhase.GameOver));
            PushMsgToSendQueue(new ChooseHostView.Model { reset = true });
            PushMsgToSendQueue(new GiveUpView.Model
            {
                seat = RoomData.SeatIndexToSeatType(seatIndex),
                isGivenUp = true,
                voice = RoomData.GetVoiceInfo(seatIndex)
            });
            if (SkipShowBaseWhenSurrender)
            {
                PushMsgToSendQueue(new CardCmds { reset = true, isHistory = isInGameHistroy });
            }
        }
        #endregion

        #region card
        private void StartOutCard(Advisor advisor, Func<TCardNo[], bool> validator)
        {
            PushMsgToSendQueue(new CardSelectModel()
            {
                cardArea = CardAreaType.Hand,
                cardAreaIndex = 0,
                action = CardAction.Out,
                canSelect = true,
                advisor = advisor,
                validator = validator,
                selector = cards =>
                {
                    PushMsgToSendQueue(new Comm.Req.DaPai(m_CommDataBase.m_RoomName, m_CommDataBase.m_SeatIdx, RoomData.Round, cards));
                    UserReqOutCardHook();
                }
            });
        }

        /// <summary>
        /// Replays skip the illegal-play animation. Otherwise the requested cards go out, the error
        /// shows after roughly their travel time, and then they come back.
        /// </summary>
        private void OutCardError(int serverSeat, TCardNo[] requireCards, TCardNo[] acceptedCards)
        {
            if (isInGameHistroy)
            {
                return;
            }
            var seat = RoomData.SeatIndexToSeatType(serverSeat);
            // 把更严重的灰色显示先做，这样会被后面的显示正常的盖住，这样playerHand的顺序也正常
            PushMsgToSendQueue(new CardCmds(CardAreaType.Hand, (int)seat, requireCards, CardAction.Out, CardAreaType.Out,
                (int)seat, isHistory: isInGameHistroy,
                onCardsIn: isInGameHistroy ? default(Action<ICardObject[], CardAction>) : CardsInCallback(serverSeat)));
            PushMsgToSendQueue(new OutErrorView.Model
            {
                errors = RoomData.UpdateOutCardErrors(serverSeat, true),
                delaySec = 0.5f + requireCards.Length * 0.15f, // 大概匹配每张牌进入的时间
            });
            PushMsgToSendQueue(new CardCmds(CardAreaType.Out, (int)seat, requireCards, CardAction.Out,
                CardAreaType.Hand, (int)seat, isHistory: isInGameHistroy));
        }

        private void OutCard(int serverSeat, TCardNo[] cards, TSeatType winnerSeat, DaPai msg)
        {
            var seat = RoomData.SeatIndexToSeatType(serverSeat);
            // Seat 0 is the local player, so their hand selection is locked after any play.
            if (seat == 0) // self
            {
                PushMsgToSendQueue(new CardSelectModel { cardArea = CardAreaType.Hand, cardAreaIndex = 0, canSelect = false, banInteract = isInDelegate }); // reset
            }

            if (OutCardWithEffect(msg))
            {
                return;
            }
            PushMsgToSendQueue(new CardCmds(CardAreaType.Hand, (int)seat, cards, CardAction.Out, CardAreaType.Out,
                (int)seat, isHistory: isInGameHistroy, onCardsIn: isInGameHistroy ? default (Action<ICardObject[], CardAction>)
                : CardsInCallback(serverSeat)));
        }

        /// <summary>
        /// Returns true when a stored effect replaces the normal play animation; the voice then
        /// plays at the effect's start instead of through the card sound callback.
        /// </summary>
        private bool OutCardWithEffect(DaPai msg)
        {
            if(isInGameHistroy)
            {
                return false;
            }

            StoredGameActionScene scene = GetOutCardEffectScene(msg.cards);
            if (scene == StoredGameActionScene.None)
            {
                return false;
            }

            var player = RoomData.getPlayerInfoBySeatIdx(msg.seatIndex);
            // Looks up the player's props by name to find an effect they own for this scene.
            User.UserData userInfo = Components.App.database.UserInfos[player.m_Name];
            StoredGameAction action = userInfo?.PropInfo?.GetValidGameAction(Components.App.database, scene) ?? StoredGameAction.None;
            if (action == StoredGameAction.None)
            {
                return false;
            }

            var seat = RoomData.SeatIndexToSeatType(msg.seatIndex);
            PushToView(new CardCmds(CardAreaType.Out, (int)seat, default(TCardNo[]), CardAction.DisCard, CardAreaType.Discard, 0, isHistory: isInGameHistroy));

            var model = new OutCardEffectModel
            {
                viewSeat = seat,
                cardNos = msg.cards,
                isInGameHistroy = isInGameHistroy,
                gameActionScene = scene,
                onStartAction = () =>
                {
                    if (isInGameHistroy)
                    {
                        return;
                    }
                    PlayCardsOutVoice(msg.cards, msg.seatIndex, RoomData.IsRoundLeaderPlaying);
                },
            };
            PushToView(new GameActionModel<OutCardEffectModel> { Scene = scene, Action = action, Data = model });
            return true;
        }

        private StoredGameActionScene GetOutCardEffectScene(TCardNo[] cards)
        {
            if (TCardsMacth.isTractor(cards, RoomData.HostInfo))
            {
                return StoredGameActionScene.CardPlane;
            }
            return StoredGameActionScene.None;
        }

        /// <summary>
        /// Every player's out area gives its score cards to the point pile. The discard follows as
        /// a separate command carrying the sound callback.
        /// </summary>
        private void RoundResult(TSeatType winner, bool isScored, TCardNo[] scoreCards)
        {
            PushMsgToSendQueue(new RoundWinnerView.Model { winnerSeat = winner });
            PushMsgToSendQueue(new OutErrorView.Model { errors = RoomData.ResetOutCardErrors() });

            var playerCount = RoomData.PlayerCount;
            var moves = new CardMove[playerCount];
            for (var i = 0; i < moves.Length; i++)
            {
                moves[i] = new CardMove(CardAreaType.Out, i, scoreCards, CardAction.GetPoint, CardAreaType.Point, 0);
            }
            //两条消息
            PushMsgToSendQueue(new CardCmds(moves,
                isInGameHistroy));
            //最后执行重置
            PushMsgToSendQueue(CardCmdsExt.BuildDiscardOutCards(playerCount, inHistory: isInGameHistroy)
                // 重置是服务器随时下发，所以这条消息和Out分开
                .SetOnCardsin(isInGameHistroy ? default(Action<ICardObject[], CardAction>) : CardsInCallback(-1)));
        }

        private void DigResult(TSeatType winner, bool isScored, TCardNo[] scoreCards, int multiple)
        {
            PushMsgToSendQueue(new CardCmds(CardAreaType.Base, 0, scoreCards, CardAction.GetPoint, CardAreaType.Point, 0, isHistory: isInGameHistroy));
        }

        private void UpdateScore(int score, ScoreRank rank, bool isRankChanged)
        {
            PushMsgToSendQueue(new GotScoreView.Model
            {
                visible = true,
                score = score,
                rank = rank,
                isRankChanged = isRankChanged,
                isHistory = isInGameHistroy
            });
        }

        /// <summary>
        /// A null list is treated as empty. The first scored batch replaces the pool and later ones
        /// append.
        /// </summary>
        private void UpdateScoreCards(TCardNo[] scoreCards)
        {
            if (scoreCards == null)
            {
                scoreCards = new TCardNo[] { };
            }
            // This is read before RoomData.AddScoreCards in the callers, so an empty pool means
            // this is the first batch.
            var isAdd = RoomData.ScoreCards.Count > 0;
            PushMsgToSendQueue(new ScoredCardPoolView.Model
            {
                action = isAdd
                            ? ScoredCardPoolView.Model.Action.Add
                            : ScoredCardPoolView.Model.Action.Set,
                cards = scoreCards,
                isHistory = isInGameHistroy
            });
        }
        #endregion

        #region result
        private void ShowGameResult(int dealerSeatIndex, ScoreRank rank)
        {
            PushMsgToSendQueue(new CardHistoryView.Model { isShow = false });

            CloseUrgePlayerTrashTalkView();
            if (!isInGameHistroy)
            {
                PushMsgToSendQueue(new GameResultView.Model()
                {
                    Rank = rank,
                    winLevel = RoomData.WinLevel,
                    onComplete = () =>
                    {
                        isGameResultDone = true;
                        FinishGameIfCan();
                    },
                    nextGameModel = m_CommDataBase.GetNextGameModel(
                        !RoomData.IsSelfWin || RoomData.IsDealerGiveUp,
                        StartNextGameInGameResultView,
                        skipBalance: true
                    ),
                    isSelfWin = RoomData.IsSelfWin,
                });
            }

        }

        /// <summary>
        /// Records the choice from the result view; it takes effect in FinishGameIfCan once the
        /// balance message and the result animation are both done.
        /// </summary>
        private void StartNextGameInGameResultView(bool nextGame)
        {
            isNeedIgnoreBalance = true;
            isQuickQueue = nextGame;
        }

        /// <summary>
        /// Balance runs only after both the result animation has completed and the balance message
        /// has arrived, in either order; all three flags are cleared afterwards so the next game
        /// starts fresh.
        /// </summary>
        private void FinishGameIfCan()
        {
            if (isGameResultDone
                && isBalanceMsgDone)
            {
                // Set when the player picked continue inside the result view, so the settlement
                // screens are skipped and the table is reset directly.
                if (isNeedIgnoreBalance)
                {
                    ResetGameView();
                    if (isQuickQueue)
                        StartNextGame();
                    else
                        OnBalanceFinish();

                    //（加钻）在gameResultView点击继续（不经过结算界面），在前面处理结算上报中看不到。这里补上一次调用。
                    GAImportRoom.NextGameInGameResult();
                }
                else
                {
                    ShowBalance();
                }

                isNeedIgnoreBalance = false;
                isGameResultDone = false;
                isBalanceMsgDone = false;
            }
        }

        /// <summary>
        /// If the local player won, their own win screen is shown; otherwise the first big winner
        /// by server seat order is shown. With no big winner, sharing is turned off and the second
        /// settlement screen opens directly.
        /// </summary>
        private void ShowBalance()
        {
            PushToView(new CardCmds { reset = true, isHistory = isInGameHistroy });
            if (IsLoginPlayerWin())
            {
                ShowBalance1(RoomData.m_SeatIdx);
            }
            else
            {
                var winnerSeatIndexs = GetBigWinSeatIndexs(); // winnerSeatIndex是服务器座位号
                if (winnerSeatIndexs.Any())
                {
                    ShowBalance1(winnerSeatIndexs[0]);
                }
                else
                {
                    shareCtrler.CanShare = false;
                    ShowBalance2();
                }
            }
        }

        /// <summary>
        /// Shows the winner screen for a server seat index; leaving it through continue moves on to
        /// the second settlement screen once sharing has finished.
        /// </summary>
        private void ShowBalance1(int winnerSeatIndex)
        {
            var model = new WinBalanceView.Model();
            model.continueCallback = shareCtrler.WrapWaitShareDone(() =>
            {
                PushToView(new WinBalanceView.Model { isShow = false });
                ShowBalance2();
            });

            model.scoreList = RoomData.ScoreCards;
            model.playerModel = m_CommDataBase.GetPlayerModel(winnerSeatIndex, Common.GameModel.PlayerModel.Status.Joined);
            // m_PlayerModels, FillPlayersInfo, FillAPlayer, GetPlayerModel是页面上的玩家位置。它的value是CommDataBase.getPlayerInfoBySeatIdx(seatIdx)，实现是RoomData.getPlayerInfoBySeatIdx(seatIdx)。seatIdx是数组下标，是服务器座位号。
            // 所以model.playerModel.forceWuxing用GetPlayerModel返回的服务器座位序号
            model.playerModel.forceWuxing = m_CommDataBase.getPlayerInfoBySeatIdx(winnerSeatIndex).MakeInfoChangesModel(m_CommDataBase.SeatIndexToSeatType(winnerSeatIndex)).oldMoney;
            model.winnerSeat = RoomData.SeatIndexToSeatType(winnerSeatIndex);
            model.isBigWin = IsPlayerBigWin(winnerSeatIndex);
            model.scoreRank = RoomData.GotScoreRank;
            model.level = RoomData.WinLevel;
            model.multiplier = RoomData.Multiplier;
            model.askScore = RoomData.AskScore;
            model.gotScore = RoomData.GotScore;
            model.IsDealerGiveUp = RoomData.IsDealerGiveUp;
            model.onShow = OnShowBalance1;

            PushToView(model);
            // Sharing is set up only when the shown winner is the local player, and only a big win
            // can be shared.
            if (winnerSeatIndex == RoomData.m_SeatIdx)
            {
                shareCtrler.CanShare = model.isBigWin;
                shareCtrler.Init(PushToView);
            }
        }

        private bool IsPlayerBigWin(int serverSeat)
        {
            var playerChip = RoomData.getPlayerInfoBySeatIdx(serverSeat).m_WonChip;
            var tax = RoomData.serverInfo.m_Tax;
            var multiple = RoomData.serverInfo.m_Multiple;

            var playerBigWinThreshold = Configs.GetBigWinThreshold(Common.AppController.GameSign);

            // Winnings plus tax, measured in units of the room multiple. For example 270 won, 30
            // tax and a multiple of 100 give 3.0, which is compared against the configured
            // threshold for this game sign.
            var playerMultiple = (playerChip + tax) / (float)multiple;
            // The tolerance keeps a ratio that lands a hair below the threshold through float
            // rounding counted as a big win.
            var isBigWin = playerMultiple >= playerBigWinThreshold
                           || Math.Abs(playerMultiple - playerBigWinThreshold) < 0.001f; // 浮点数精度不够
            return isBigWin;
        }

        private List<int> GetBigWinSeatIndexs()
        {
            var seatIndexs = new List<int>();
            for (var i = 0; i < RoomData.PlayerCount; i++)
            {
                if (IsPlayerBigWin(i))
                {
                    seatIndexs.Add(i);
                }
            }
            return seatIndexs;
        }

        private bool IsLoginPlayerWin()
        {
            return RoomData.IsSelfWin;
        }

        private void ShowBalance2()
        {
            PushToView(new Components.Cinematics.GameIntroModel(Components.Cinematics.GameIntroModel.State.Balance, false));
            PushToView(BuildBalance2Model(shareCtrler, false, null));
            OnShowBalance2();
        }

        /// <summary>
        /// Builds one settlement row per table position, mapping each local position back to its
        /// server seat.
        /// </summary>
        protected override List<PlayerBalanceSecondModel> getPlayerBalanceSecondModels()
        {
            var playerCount = RoomData.PlayerCount;
            var models = new List<PlayerBalanceSecondModel>();
            for (var seat = 0; seat < playerCount; seat++)
            {
                var model = new PlayerBalanceSecondModel();
                models.Add(model);
                model.seat = (TSeatType)seat;
                // seatIndex 是绝对座次，model.seat是本地人在10位，其它玩家是另外两位置顺时针排列
                var seatIndex = GameImport.getMapSeatIdx(selfSeatIdx, (TSeatType)seat);
                var player = RoomData.getPlayerInfoBySeatIdx(seatIndex);
                if (player != null)
                {
                    model.playerModelBeforeBalance = m_CommDataBase.GetPlayerModel(seatIndex, Common.GameModel.PlayerModel.Status.Joined);
                    model.playerInfoChangesModel = player.MakeInfoChangesModel(RoomData.SeatIndexToSeatType(seatIndex));
                    //余额界面取的当前余额再算
                    if (model.playerModelBeforeBalance.info != null)
                    {
                        // The balance before settlement is worked out backwards as the current
                        // balance minus this game's change, because the stored player info already
                        // holds the new value.
                        model.playerModelBeforeBalance.forceWuxing =
                            model.playerModelBeforeBalance.info.UserInfo.wuxing - model.playerInfoChangesModel.moneyChange;
                    }
                }
                model.isWon = RoomData.IsPlayerWin(seatIndex);
                model.isBigWin = IsPlayerBigWin(seatIndex);
                if (model.isBigWin)
                {
                    model.playerFlagDatas.Add(new PlayerFlagData(PlayerFlag.BigWin));
                }

                // Banker flag goes to the seat that won the bidding.
                if (seatIndex == RoomData.m_MakerSeatIdx)
                {
                    model.playerFlagDatas.Add(new PlayerFlagData(PlayerFlag.Banker));
                }
            }

            return models;
        }

        protected override void ResetGameView()
        {
            PushToView(new CardCmds { reset = true });
            PushToView(new AdvanceBalanceModel { visible = false });
            PushToView(new GameResultView.Model { Reset = true });
            PushToView(new GotScoreView.Model { visible = false });
            PushToView(new AskScoreView.Model { visible = false });
            PushToView(new ScoredCardPoolView.Model { action = ScoredCardPoolView.Model.Action.Set, cards = new TCardNo[] { }, isHistory = true });
            PushToView(new HostView.Model { hostType = TCardHostType.chtHost, phase = HostView.Model.Phase.None });
            PushToView(new ShowHostView.Model { reset = true });
            PushToView(new GameStageTipsView.Model(RoomData.GamePhase));
        }
        #endregion
        #endregion

        #region history
        /// <summary>
        /// A round of 0 means a fresh deal, which resets the history view.
        /// </summary>
        private void RefreshLastestOutCardHistoryRound(int daPaiResultRound)
        {
            lastestHistoryRound = daPaiResultRound;
            if (lastestHistoryRound == 0) // 只有每次发完牌后轮次1进行重置
            {
                InitOutCardHistoryView();
            }
        }

        private void InitOutCardHistoryView()
        {
            PushMsgToSendQueue(new CardHistoryView.Model
            {
                isShow = true,
                GetRoundHistory = GetRoundOutCardHistories, // 因为逻辑层有滞后，所以view层可能显示的是以前的数据
                GetLastestHistoryRound = GetLastestHistoryRound,
            });
        }

        private int GetLastestHistoryRound()
        {
            return lastestHistoryRound;
        }

        /// <summary>
        /// Returns null for rounds not yet finished; the result is indexed by table position.
        /// </summary>
        private CardHistoryView.PlayerHistory[] GetRoundOutCardHistories(int round)
        {
            if (round < 0 || round > lastestHistoryRound)
            {
                return null;
            }

            var ret = new CardHistoryView.PlayerHistory[RoomData.PlayerCount];
            for (var i = 0; i < RoomData.PlayerCount; i++)
            {
                var seat = (int)RoomData.SeatIndexToSeatType(i);
                var player = RoomData.getPlayerInfoBySeatIdx(i);
                ret[seat] = new CardHistoryView.PlayerHistory { cards = player.getOutCardsByRound(round) };
            }

            return ret;
        }

        protected void playerOutCards(int seatIndex, int round, TCardNo[] cards)
        {
            var player = RoomData.getPlayerInfoBySeatIdx(seatIndex);
            if (player != null)
            {
                player.outCards(round, cards);
            }
        }

        /// <summary>
        /// The counter goes up per message even when the seat has no player, so dealing completes
        /// after PlayerCount messages.
        /// </summary>
        protected void playerDealCards(int seatIndex, TCardNo[] cards)
        {
            RoomData.DealCardCount++;
            var player = getPlayerInfoBySeatIdx(seatIndex);
            if (player != null)
            {
                player.addCards(cards);
            }
        }

        protected bool isDealCardFinish()
        {
            return RoomData.DealCardCount >= RoomData.PlayerCount;
        }
        #endregion

        #region Audio
        /// <summary>
        /// The lead flag is captured now, since it may change before the animation finishes.
        /// </summary>
        private Action<ICardObject[], CardAction> CardsInCallback(int seatIndex)
        {
            var isRoundLeader = RoomData.IsRoundLeaderPlaying;
            return (cards, action) => { PlayCardsAudio(cards, action, seatIndex, isRoundLeader); };
        }

        private void PlayCardsAudio(ICardObject[] cards, CardAction action, int seatIndex, bool isRoundLeader)
        {
            switch (action)
            {
                case CardAction.Deal:
                    SDHAudioSourceMgr.Instance.PlayDealCards();
                    break;
                case CardAction.PutBase:
                case CardAction.DisCard:
                    SDHAudioSourceMgr.Instance.PlayOutCards(1);
                    break;
                case CardAction.Out:
                    // A negative seat is only logged here, and the voice still plays with it.
                    if (seatIndex < 0)
                    {
                        PrettyLog.Error("Invalid seatIndex for Out ({0})", seatIndex);
                    }
                    // Fewer than 5 cards use the light sound and 5 or more the heavy one.
                    SDHAudioSourceMgr.Instance.PlayOutCards(cards.Length < 5 ? 0 : 1);
                    var cardNos = cards.Select(c => (TCardNo)c.Value).ToArray();
                    PlayCardsOutVoice(cardNos, seatIndex, isRoundLeader);
                    break;
                case CardAction.GetBase:
                case CardAction.GetPoint:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Pair and tractor voices take priority; otherwise only a lead gets a voice: its suit or
        /// trump for one card, and a shuai call for a multi-card all-trump lead.
        /// </summary>
        private void PlayCardsOutVoice(TCardNo[] cardNos, int seatIndex, bool isRoundLeader)
        {
            var voiceInfo = RoomData.GetVoiceInfo(seatIndex);
            var seat = RoomData.SeatIndexToSeatType(seatIndex);
            var hostInfo = RoomData.HostInfo;
            if (TCardsMacth.IsPair(cardNos))
            {
                SDHAudioSourceMgr.Instance.PlayPair(seat, voiceInfo);
                return;
            }
            if (TCardsMacth.isTractor(cardNos, hostInfo))
            {
                SDHAudioSourceMgr.Instance.PlayTractor(seat, voiceInfo);
                return;
            }

            if (isRoundLeader)
            {
                if (cardNos.Length == 1)
                {
                    TCardHostType cardType;
                    if (TCardsMacth.IsAllHost(cardNos, hostInfo))
                    {
                        cardType = TCardHostType.chtHost;
                    }
                    else
                    {
                        cardType = (TCardHostType)CardsCommon.cardNoToCardColor[(int)cardNos[0]];
                    }
                    SDHAudioSourceMgr.Instance.PlayOutColor(seat, cardType, voiceInfo);
                }
                else
                {
                    if (TCardsMacth.IsAllHost(cardNos, hostInfo))
                    {
                        SDHAudioSourceMgr.Instance.PlayShuai(seat, voiceInfo);
                    }
                }
            }
        }
        #endregion
    }
}
