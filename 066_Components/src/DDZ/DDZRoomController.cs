/*
 * Drives the client side of one DDZ card room by turning server messages into room state and view
 * updates. Each didReceive handler writes the outcome into RoomData, mostly through GamePhase, the
 * seat arrays and the shared ask-score, DaoFan and card-count models. It then pushes models
 * through PushToView or PushMsgToSendQueue, where seat indexes from the server are converted to
 * view seat types first. A round moves from dealing (FaPai) through bidding (JiaoFen), base cards,
 * play (DaPai and NullPai) and DaoFan to WinFan, which stores the final scores before
 * didReceiveGameBalance runs the balance screens. Several steps depend on this order: WinFan must
 * fill PlayerScores and the maker seat before the balance, and the deck shrinks with each deal.
 */
using ChinesePokerAI;
using Common;
using Common.GameModel;
using static Common.GameModel.Flag.View.FlagDDZDealerView;
using Components;
using Components.Card;
using Components.Card.Updater;
using Components.DataCenter;
using Components.GameAction;
using Components.PerspectiveBalance;
using Components.PlayerInfo;
using DDZ.Comm;
using static DDZ.Comm.Resp;
using DDZ.Model;
using DDZ.View;
using GameBase;
using Nornerio.CoreData.StoredItem.Extends.GameAction;
using Nornerio.CoreData.User;
using PDK;
using System;
using System.Collections.Generic;
using System.Linq;
using Components.UserStoreInfo;
using Components.Topic;
using ActionTopic = Components.Topic.ActionTopic;

namespace DDZ
{
    /// <summary>
    /// Room controller specialised on DDZRoomData; GamePhase is compared by enum order in several
    /// places, so that order decides which players are shown, hidden or updated.
    /// </summary>
    public class DDZRoomController : PokerRoomController<DDZRoomData>
    {
        /// <summary>
        /// Unit label shared by the simple balance model and the per-player score item on the
        /// second balance screen, so both show the same label.
        /// </summary>
        const string PlayerScoreUnitName = "总倍数";

        /// <summary>
        /// Starts every room in NotStarted. Seats are only filled from room data when the game is
        /// not single-player.
        /// </summary>
        public override void init(bool isSingleGame)
        {
            base.init(isSingleGame);

            RoomData.GamePhase = DDZGamePhase.NotStarted;

            if (!isSingleGame)
            {
                UpdateRoomPlayers();
            }
        }

        public override void didReceiveGameHistory(TGameHistoryMsg msg, long receiveTimeTicks)
        {
            base.didReceiveGameHistory(msg, receiveTimeTicks);
            // Game info is pushed only for live messages; while history is replayed the snapshot
            // is skipped.
            if (!msg.IsInHistory)
            {
                PushToView(RoomData.MakeGameInfo());
            }
        }

        public override void RefreshUserViewOnReceiveMsg(TUpdatePlayerBaseInfoMsg msg)
        {
            // Player info updates are dropped from GameOver onward in enum order, so the seats
            // shown during the result stay as they were.
            if (RoomData.GamePhase >= DDZGamePhase.GameOver) return;

            RoomData.updatePlayerBaseInfo(msg.Character);
            UpdateRoomPlayers();
            base.RefreshUserViewOnReceiveMsg(msg);
        }

        public override void didReceiveSelfIsQueueing(TUpdateSelfQueueMsg msg, long ticks)
        {
            // Queue updates no longer change the phase once the game has started, so a late queue
            // message cannot move a running game back to Queueing or NotStarted.
            if (RoomData.m_GameStarted) return;

            if (msg.IsQueue)
            {
                RoomData.GamePhase = DDZGamePhase.Queueing;
            }
            else
            {
                RoomData.GamePhase = DDZGamePhase.NotStarted;
            }
            
            base.didReceiveSelfIsQueueing(msg, ticks);
        }

        public override void didReceivePlayerJoinRoom(TPlayerJoinRoomMsg msg, long receiveTimeTicks)
        {
            // Only the local player's own join moves the phase to Joined; other players joining
            // leave it untouched.
            if (msg.seatIndex == selfSeatIdx)
            {
                RoomData.GamePhase = DDZGamePhase.Joined;
            }
            base.didReceivePlayerJoinRoom(msg, receiveTimeTicks);
        }

        public override void didReceiveGameStarted(TGameStartMsg msg, long receiveTimeTicks)
        {
            // Phase is set before the base handler runs, so any player refresh it triggers already
            // uses Started.
            RoomData.GamePhase = DDZGamePhase.Started;
            base.didReceiveGameStarted(msg, receiveTimeTicks);
            if (DDZAudioSourceMgr.Instance != null)
            {
                for (int i = 0; i < RoomData.PlayerCount; i++)
                {
                    // Copies the loop index because the lambda is called later and a C# for-loop
                    // variable is shared across iterations; without the copy every voice provider
                    // would read the final value of i.
                    int seatIndex = i;
                    DDZAudioSourceMgr.Instance.SetVoice(RoomData.SeatIndexToSeatType(i), () =>
                    {
                        return RoomData.GetVoiceInfo(seatIndex);
                    });
                }
            }
            // The deck is reset for the new round, and DealCardsToPlayer then shrinks it deal by
            // deal.
            MakeDeck();
            // Bomb count restarts at zero each round; didReceiveBomb later overwrites it with the
            // server's count.
            RoomData.BombCount = 0;

            InitUrgePlayerTrashTalkView();
        }

        public override void didReceivePlayerExitRoom(TPlayerExitRoomMsg msg, long receiveTimeTicks)
        {
            base.didReceivePlayerExitRoom(msg, receiveTimeTicks);

            // When the local player leaves, every other seat is blanked. When someone else leaves,
            // only that seat is blanked.
            bool isSelf = msg.SeatIndex == selfSeatIdx;
            UpdateRoomPlayers(
                dataHandler: (seatIndex, player) =>
                {
                    if (isSelf && seatIndex != msg.SeatIndex)
                    {
                        player.info = Components.PlayerInfo.PlayerInfoViewModel.Empty;
                    }
                    else if (!isSelf && seatIndex == msg.SeatIndex)
                    {
                        player.info = Components.PlayerInfo.PlayerInfoViewModel.Empty;
                    }
                });
        }

        protected override void processUpdateAllUserInfos()
        {
            UpdateRoomPlayers();
        }

        public override void didReceivePlayerRunaway(TPlayerRunawayMsg msg, long receiveTimeTicks)
        {
            base.didReceivePlayerRunaway(msg, receiveTimeTicks);
            UpdateRoomPlayers();
        }

        public override void didReceivePlayerComeback(TPlayerComebackMsg msg, long receiveTimeTicks)
        {
            base.didReceivePlayerComeback(msg, receiveTimeTicks);
            UpdateRoomPlayers();
        }

        /// <summary>
        /// True for every phase up to AskingScore in enum order, i.e. before the bid result names
        /// the real maker.
        /// </summary>
        bool IsFakeDealer(DDZGamePhase phase)
        {
            return phase <= DDZGamePhase.AskingScore;
        }

        /// <summary>
        /// Own info may be hidden only during the active game: not at Joined or earlier, and not at
        /// GameOver or ShowBalance.
        /// </summary>
        bool CanHideSelfInfo(DDZGamePhase phase)
        {
            return !(phase <= DDZGamePhase.Joined || phase == DDZGamePhase.GameOver || phase == DDZGamePhase.ShowBalance);
        }

        private void UpdateRoomPlayers(Action<int, PlayerInfoModel> dataHandler = null, bool populateChanges = false)
        {
            // Both display flags come from the current phase, so callers must set GamePhase before
            // refreshing players.
            UpdateRoomPlayers(IsFakeDealer(RoomData.GamePhase), CanHideSelfInfo(RoomData.GamePhase), dataHandler, populateChanges);
        }

        protected override void UpdateDealer()
        {
            // Base-class dealer refresh redraws the marker without the animation; the animated
            // version runs once, when the bid result arrives.
            ShowDDZDealerView(false);
        }

        private void ShowDDZDealerView(bool isPlayAnim)
        {
            // The marker index is the maker's view seat, not the server seat index.
            PushToView(new DDZDealerFlag()
            {
                index = (int)RoomData.SeatIndexToSeatType(RoomData.m_MakerSeatIdx),
                isDealer = true,
                showDealerAnimation = isPlayAnim,
            });
        }

        private void MakeDeck()
        {
            RoomData.ResetDeck();
        }

        protected override void DealCardsToPlayer(int seatIndex, TCardNo[] cards)
        {
            base.DealCardsToPlayer(seatIndex, cards);

            // Counts how many deal messages have arrived; didReceiveFaPai starts the deal
            // animation once this reaches PlayerCount.
            RoomData.DealtCardsPlayerCount++;

            // Shrinks the deck by the cards just dealt, so after all hands it holds only what is
            // left for the base. If the reset deck held 54 entries and three deals carried 17
            // cards each, 54 becomes 37, 20 and then 3. Array.Resize keeps the leading entries, so
            // only the length is meaningful afterwards.
            Array.Resize(ref RoomData.DeckCards, RoomData.DeckCards.Length - cards.Length);
        }

        private void ShowBaseCards(TCardNo[] cards)
        {
            // Shows the base cards in place in the base area, then switches the base layout at
            // once without letting the player toggle it.
            PushMsgToSendQueue(new CardCmds(CardAreaType.Base, 0,
                    cards, CardAction.PutBase,
                    CardAreaType.Base, 0, isInGameHistroy
                ));

            ChangeBaseLayout(false, true);
        }

        private void ChangeBaseLayout(bool canSwitch, bool switchNow = false)
        {
            PushMsgToSendQueue(new SwitchRight() { type = CardAreaType.Base, can = canSwitch, switchNow = switchNow});
        }

        private void PlayerOutCards(int seatIndex, TCardNo[] cards)
        {
            // Does nothing if no player is found for the seat. Otherwise the cards leave the hand
            // and are stored as out cards under LastRound + 1.
            var player = RoomData.getPlayerInfoBySeatIdx(seatIndex);
            if (player != null)
            {
                player.delCards(cards);
                // 出牌时更新已出牌堆逻辑内容
                player.addOutCards(player.LastRound + 1, cards);
            }
        }

        private void AfterOutOrPass(int seatIndex)
        {
            // Only the local player's view seat gets its hand locked after playing or passing.
            // Interaction stays banned while delegate play is on.
            if (RoomData.SeatIndexToSeatType(seatIndex) == TSeatType.stBottom)
            {
                // 自己出牌后，退出出牌状态
                PushMsgToSendQueue(new CardSelectModel()
                {
                    cardArea = CardAreaType.Hand,
                    cardAreaIndex = (int)TSeatType.stBottom,
                    canSelect = false,
                    canPass = false,
                    banInteract = isInDelegate
                });
            }
        }

        /// <summary>
        /// Builds one move from the hand area and one from the out area of each view seat to the
        /// discard area, and sends them as a single batch.
        /// </summary>
        private void ClearAllCards()
        {
            List<CardMove> cardMoves = new List<CardMove>();

            for (int i = 0; i < RoomData.PlayerCount; i++)
            {
                var seatType = RoomData.SeatIndexToSeatType(i);

                // 这里，出牌区和手牌区，都清除
                cardMoves.AddRange(new CardMove[] {
                    new CardMove(
                        CardAreaType.Hand, (int)seatType, null, CardAction.DisCard,
                        CardAreaType.Discard, 0, 0
                        ),
                    new CardMove(
                        CardAreaType.Out, (int)seatType, null, CardAction.DisCard,
                        CardAreaType.Discard, 0, 0
                        )
                });
            }

            PushMsgToSendQueue(new CardCmds(cardMoves.ToArray(), isInGameHistroy));
        }

        private void ShowHands()
        {
            // Looks players up by view seat type 0..PlayerCount-1, so the arrays are in view-seat
            // order, which is the order the show-hand command receives.
            TCardNo[][] cards = Enumerable.Range(0, RoomData.PlayerCount)
                .Select(i => RoomData.getPlayerInfoByTSeatType((TSeatType)i).remainCards).ToArray();

            PushMsgToSendQueue(CardCmdsExt.BuildShowHandCards(cards, isInGameHistroy, CardAreaType.HandShow));
        }

        private void DiscardAll()
        {
            // Uses the loop index directly as the out-area index, clearing every out area into the
            // discard area in one batch.
            CardMove[] cardMoves = new CardMove[RoomData.PlayerCount];
            for (int i = 0; i < RoomData.PlayerCount; i++)
            {
                cardMoves[i] = new CardMove(
                    CardAreaType.Out, i, null, CardAction.DisCard,
                    CardAreaType.Discard, 0, 0
                    );
            }

            PushMsgToSendQueue(new CardCmds(cardMoves, isInGameHistroy));
        }

        public override void didReceiveGameBalance(TGameBalanceMsg msg, long receiveTimeTicks)
        {
            // Runs before anything else so the simple balance is taken from the scores and chips
            // as they stand when the balance arrives.
            SaveBalanceSimpleModel();

            RecordGameTime();

            // ShowBalance makes CanHideSelfInfo false again, so later player refreshes show the
            // local player's info.
            RoomData.GamePhase = DDZGamePhase.ShowBalance;
            ResetCountdown();


            // Delegate play is cleared in the data and then in the view, so no auto-play state
            // carries into the result screens.
            RoomData.ResetDelegatePlaying();
            UpdateDelegatePlaying(false);


            // All hand and out areas are cleared before the remaining hands are laid out again by
            // ShowHands.
            ClearAllCards();

            var gameInfoModel = RoomData.MakeGameInfo();
            PushToView(gameInfoModel);

            // On a give-up there is no winning bubble, no hand reveal, and the balance skips
            // straight to GameFinish.
            var isGiveup = gameInfoModel.isGiveUp;
            if (!isGiveup)
            {
                for (int i = 0; i < RoomData.PlayerCount; i++)
                {
                    var player = RoomData.getPlayerInfoByTSeatType((TSeatType)i);
                    // The first view seat found with an empty hand gets the first card-count
                    // bubble; the loop stops after one match.
                    if (player.remainCards.Length == 0)
                    {
                        PushToView(new GameBubbleModel(i, Messages.csBubble_Card_Counts[0]));
                        break;
                    }
                }

                ShowHands();
            }

            var balanceModel = new Model.View.GameOverView.Model()
            {
                isReset = false,
                isGiveUp = isGiveup,
                nextGameModel = m_CommDataBase.GetNextGameModel(true, null),
                onFinish = (skipBalance, queueNext) =>
                {
                    // skipBalance bypasses both balance screens and either starts the next game or
                    // finishes, depending on queueNext. Otherwise a non-give-up game goes on to
                    // ShowBalance1.
                    if (skipBalance)
                    {
                        if (queueNext)
                        {
                            FastStartNextGame();
                        }
                        else
                        {
                            GameFinish();
                        }

                        GAImportRoom.NextGameInGameResult();
                    }
                    else
                    {
                        if (isGiveup)
                        {
                            GameFinish();
                        }
                        else
                        {
                            ShowBalance1();
                        }
                    }
                }
            };

            PushToView(balanceModel);
        }

        private void PlayWinSound()
        {
            // The winner's server seat comes from WinSeatIndex and is converted to a view seat
            // before the sound is chosen.
            int index = WinSeatIndex();
            TSeatType seatType = RoomData.SeatIndexToSeatType(index);
            DDZAudioSourceMgr.Instance.playWinSound(seatType);
        }

        private void SaveBalanceSimpleModel()
        {
            // On a give-up the shared simple balance model is left unchanged.
            if (RoomData.IsGiveup) return;

            var player = RoomData.getPlayerInfoBySeatIdx(selfSeatIdx);

            m_CommDataBase.m_BalanceSimpleModel = new BalanceSimpleModel()
            {
                unitName = PlayerScoreUnitName,
                multiple = RoomData.PlayerScores[selfSeatIdx],
                moneyChange = player.m_WonChip,
                isWinner = RoomData.IsWin(selfSeatIdx)
            };
        }

        private void ShowBalance1()
        {
            int winerSeatIndex = WinSeatIndex();
            // A big win means the winner's score is at or above the configured threshold for this
            // game sign.
            bool isBigWin = RoomData.PlayerScores[winerSeatIndex] >= Configs.GetBigWinThreshold(AppController.GameSign);

            // 自己输了，另一个人输了的是小赢 -> 直接跳过大赢环节
            if (!RoomData.IsSelfWin && !isBigWin)
            {
                // The first screen is skipped only when the local player lost and the winner's
                // score is below the threshold. A local win, or any big win, shows it.
                ShowBalance2();
                return;
            }

            var model = BuildBalance1Model(null);
            PushToView(model);
            OnShowBalance1();
        }

        /// <summary>
        /// Builds the first balance screen for the winner chosen by WinSeatIndex. When it closes,
        /// newOnFinish runs if given; otherwise the flow continues to ShowBalance2.
        /// </summary>
        internal DDZBalanceModel1 BuildBalance1Model(Action newOnFinish)
        {
            int winerSeatIndex = WinSeatIndex();
            var winerCharacter = RoomData.getPlayerInfoBySeatIdx(winerSeatIndex);

            int viewSeat = (int)RoomData.SeatIndexToSeatType(winerSeatIndex);
            int score = RoomData.PlayerScores[winerSeatIndex];

            bool isBigWin = score >= Configs.GetBigWinThreshold(AppController.GameSign);

            shareCtrler.Init(PushToView, null);
            // Sharing is allowed only when the local player is the winner and the win is big.
            shareCtrler.CanShare = isBigWin && RoomData.IsSelfWin;

            var balance = new DDZPlayerBalance()
            {
                seat = (TSeatType)viewSeat,
                changes = winerCharacter != null ? winerCharacter.MakeInfoChangesModel((TSeatType)viewSeat) : new PlayerInfoChangesModel(),
                score = score,
                isBigWin = isBigWin,
                isSelfWin = RoomData.IsSelfWin,
                isDiZhu = RoomData.IsDealer(winerSeatIndex),
                daoFanType = RoomData.DaoFanModel.opType[viewSeat],
                isSpring = RoomData.SpringMultiplier > 1,
                bombCount = RoomData.BombCount,
                askScore = RoomData.AskedScore
            };

            var model = new DDZBalanceModel1()
            {
                show = true,
                winerBalance = balance,
                playerModel = m_CommDataBase.GetPlayerModel(winerSeatIndex),
                cards = winerCharacter.getAllCards(),
                onFinish = shareCtrler.WrapWaitShareDone(() =>
                {
                    PushToView(new DDZBalanceModel1(false));

                    // 如果存在新的回调方法，则执行新的回调方法
                    if (newOnFinish != null)
                    {
                        newOnFinish();
                    }
                    else
                    {
                        ShowBalance2();
                    }
                })
            };
            // Forces the displayed wuxing to the winner's old money value, so the screen starts
            // from the pre-balance amount.
            model.playerModel.forceWuxing = model.winerBalance.changes.oldMoney;
            return model;
        }

        int WinSeatIndex()
        {
            // Local win: the local seat. Local loss as maker: the seat mapped to stRight from
            // self. Local loss otherwise: the maker seat.
            if (RoomData.IsSelfWin)
            {
                return RoomData.m_SeatIdx;
            }
            else
            {
                if (RoomData.IsSelfDealer)
                {
                    return GameImport.getMapSeatIdx(selfSeatIdx, TSeatType.stRight);
                }
                else
                {
                    return RoomData.m_MakerSeatIdx;
                }
            }
        }

        private void ShowBalance2()
        {
            // The second screen is built with the shared share controller and no override
            // callback.
            PushToView(BuildBalance2Model(shareCtrler, false, null));
            OnShowBalance2();
        }

        protected override List<PlayerBalanceSecondModel> getPlayerBalanceSecondModels()
        {
            var playerCount = RoomData.PlayerCount;
            var balanceModels = new List<PlayerBalanceSecondModel>();
            // Loops over view seats and maps each one back to a server seat with getMapSeatIdx, so
            // the list is in view order while the data comes from real seats.
            for (var seatIndex = 0; seatIndex < playerCount; seatIndex++)
            {
                
                var balanceModel = new PlayerBalanceSecondModel();
                balanceModels.Add(balanceModel);

                balanceModel.seat = (TSeatType)seatIndex;
                var realSeatIndex = GameImport.getMapSeatIdx(selfSeatIdx, balanceModel.seat);

                // 输赢
                balanceModel.isWon = RoomData.IsWin(realSeatIndex);

                // playerModel
                var player = RoomData.getPlayerInfoBySeatIdx(realSeatIndex);
                if (player != null)
                {
                    balanceModel.playerModelBeforeBalance = m_CommDataBase.GetPlayerModel(realSeatIndex);
                    balanceModel.playerInfoChangesModel = player.MakeInfoChangesModel(RoomData.SeatIndexToSeatType(realSeatIndex));

                    // 结算信息强行改寿
                    if (balanceModel.playerModelBeforeBalance.info != null)
                    {
                        // Rolls the displayed wuxing back by the money change to show the
                        // pre-balance value; wuxing 1200 with a change of +200 displays 1000.
                        balanceModel.playerModelBeforeBalance.forceWuxing =
                            balanceModel.playerModelBeforeBalance.info.UserInfo.wuxing -
                            balanceModel.playerInfoChangesModel.moneyChange;
                    }
                    // 是否大赢
                    balanceModel.isBigWin = RoomData.PlayerScores[realSeatIndex] >= Configs.GetBigWinThreshold(AppController.GameSign);
                    // 分数
                    balanceModel.balanceItems.Add(new BalanceItem(PlayerScoreUnitName, RoomData.PlayerScores[realSeatIndex]));
                }

                // 大赢桌面标志
                if (balanceModel.isBigWin)
                {
                    balanceModel.playerFlagDatas.Add(new PlayerFlagData(PlayerFlag.BigWin));
                }

                // 地主标志
                if (RoomData.m_MakerSeatIdx == realSeatIndex)
                {
                    // The maker flag carries m_MakerTimes next to it.
                    balanceModel.playerFlagDatas.Add(new PlayerFlagData(PlayerFlag.DiZhu, RoomData.m_MakerTimes));
                }

            }
            return balanceModels;
        }

        private void ResetDesktop()
        {
            // Starts at 1, so area index 0 keeps its layout and every other hand area goes back to
            // the default hidden layout without animation.
            for (int i = 1; i < RoomData.PlayerCount; i++)
            {
                PushMsgToSendQueue(new LayoutChangerModel() { layout = LayoutType.OtherHandDefault, showAnim = false, areaType = CardAreaType.Hand , areaIndex = i});
            }
        }

        protected override void ResetGameView()
        {
            ResetDesktop();

            PushToView(new DaoFanModel());

            // A reset command clears every card area in the view.
            PushToView(new CardCmds()
            {
                reset = true
            });

            // -1 for asked score and bomb count tells the info view there is nothing to show yet.
            PushToView(new GameInfoModel()
            {
                askedScore = -1,
                bombCount = -1
            });

            // 清除地主标志
            for (var seatType = TSeatType.stBottom; seatType < (TSeatType)RoomData.PlayerCount; seatType++)
            {
                // Clears the maker marker on every view seat from stBottom up to the player count.
                PushToView(new DDZDealerFlag()
                {
                    index = (int)seatType,
                    isDealer = false,
                });
            }
        }

        public void didReceiveFaPai(FaPai msg, long receiveTimeTicks)
        {
            // DealCards is passed through at once: countdown reset happens under it, and the phase
            // then stays AskingScore while the deal messages arrive.
            RoomData.GamePhase = DDZGamePhase.DealCards;

            ResetCountdown();

            RoomData.GamePhase = DDZGamePhase.AskingScore;

            DealCardsToPlayer(msg.seatIndex, msg.cards);

            // Nothing is animated until every player's deal has arrived. The last FaPai then
            // animates all hands together.
            if (RoomData.DealtCardsPlayerCount >= RoomData.PlayerCount)
            {
                SetToPlayCard(RoomData.m_IsInGameHistroy);

                int cardNumber = RoomData.PlayerCount;
                CardMove[] cardmoves = new CardMove[cardNumber];

                int totalCardCount = 0;
                for (int i = 0; i < cardNumber; i++)
                {
                    // Hands are read by server seat index, and each move targets that seat's view
                    // hand area.
                    var cards = getPlayerInfoBySeatIdx(i).remainCards;
                    cardmoves[i] = new CardMove(
                        CardAreaType.Init, 0, cards, CardAction.Deal,
                        CardAreaType.Hand, (int)RoomData.SeatIndexToSeatType(i), 0
                        );
                    totalCardCount += cards.Length;
                }

                var deckCards = RoomData.DeckCards;

                // The total card count for the dealer animation is every dealt hand plus the cards
                // still in the deck, which become the base.
                totalCardCount += deckCards.Length;

                PushMsgToSendQueue(new CardDealerModel(totalCardCount, isInGameHistroy));

                PushMsgToSendQueue(new CardCmds(cardmoves, isInGameHistroy));
                //发底牌
                PushMsgToSendQueue(new CardCmds(
                    CardAreaType.Init, 0, deckCards, CardAction.Deal,
                    CardAreaType.Base, 0, isInGameHistroy));

                // An empty game info model is pushed after the deal commands.
                PushMsgToSendQueue(new GameInfoModel());
            }
        }

        public void didReceiveJiaoFenSelect(JiaoFenSelect msg, long receiveTimeTicks)
        {
            // Only the local player's view seat gets the bid controls; other seats' select
            // messages are ignored.
            if (RoomData.SeatIndexToSeatType(msg.seatIndex) == TSeatType.stBottom)
            {
                // The ask-score model in RoomData is shared and changed in place. The callbacks
                // are reassigned each time it is pushed.
                var model = RoomData.AskScoreModel;
                model.AskScoreState = AskScoreState.NotSelected;

                // minScore and canNotAskScore come straight from the server and limit which bids
                // the view offers.
                model.canNotAskScore = msg.canNotAskScore;
                model.minScore = msg.minScore;
                model.onAskScoreClick = jiaoFenCallback;
                model.onUpdateBubble = (seat, info) =>
                {
                    PushToView(new GameBubbleModel(seat, info));
                };
                PushMsgToSendQueue(model);
            }
        }

        public void didReceiveJiaoFen(JiaoFen msg, long receiveTimeTicks)
        {
            var seat = RoomData.SeatIndexToSeatType(msg.seatIndex);
            var model = RoomData.AskScoreModel;
            // Bids are stored by view seat; only the local player's bid moves the state to
            // Selected.
            if (seat == TSeatType.stBottom)
            {
                model.AskScoreState = AskScoreState.Selected;
            }
            model.askScores[(int)seat] = msg.score;
            model.onAskScoreClick = jiaoFenCallback;
            model.onUpdateBubble = (s, info) =>
            {
                PushToView(new GameBubbleModel(s, info));
            };

            PushMsgToSendQueue(model);
        }

        public void didReceiveJiaoFenresult(JiaoFenResult msg, long receiveTimeTicks)
        {
            // Bidding is closed and the countdown cleared before the final state and the maker are
            // shown.
            RoomData.GamePhase = DDZGamePhase.AskScoreEnd;

            ResetCountdown();

            var model = RoomData.AskScoreModel;
            model.AskScoreState = AskScoreState.Over;
            model.onAskScoreClick = jiaoFenCallback;
            model.onUpdateBubble = (s, info) =>
            {
                PushToView(new GameBubbleModel(s, info));
            };

            PushMsgToSendQueue(model);

            //叫分后，这里开始显示地主，
            RoomData.AskedScore = msg.score;
            RoomData.m_MakerSeatIdx = msg.seatIndex;
            RoomData.DaoFanModel.dealerSeat = RoomData.SeatIndexToSeatType(msg.seatIndex);
            ShowDDZDealerView(true);
        }

        public void jiaoFenCallback(int score)
        {
            // Sends the chosen score with the local seat and room name, then publishes a Bid click
            // topic tagged with the score.
            PushMsgToSendQueue(new Comm.Req.JiaoFenSelect()
            {
                seatIndex = RoomData.m_SeatIdx,
                roomId = RoomData.m_RoomName,
                score = score
            });

            Components.App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(
                Components.App.database, ActionTopic.ClickId.Bid, $"jiaoFen:{score}"
                ));
        }

        public void didReceiveBasePaiGet(BasePaiGet msg, long receiveTimeTicks)
        {
            // Dealing the base cards again counts as a deal: it raises DealtCardsPlayerCount and
            // shrinks DeckCards by the base size.
            DealCardsToPlayer(msg.seatIndex, msg.cards);

            ShowBaseCards(msg.cards);

            // After showing the base cards in place, moves them from the base area into the
            // receiving seat's hand area.
            PushMsgToSendQueue(new CardCmds(new CardMove[1] {
                new CardMove(
                    CardAreaType.Base, 0, msg.cards, CardAction.GetBase,
                    CardAreaType.Hand, (int)RoomData.SeatIndexToSeatType(msg.seatIndex), 0, null
                ),
            }, isInGameHistroy));


            // Keeps a copy of the base cards for later game info, separate from the message array.
            RoomData.BaseCards = SysImport.ArrayCopy(msg.cards);

            PushMsgToSendQueue(RoomData.MakeGameInfo());

            // Play starts with a lead, so the first play does not count as beating a previous
            // play.
            RoomData.GamePhase = DDZGamePhase.Playing;
            RoomData.IsLeadingRound = true;
        }

        TCardNo[] SelfHandCard
        {
            // Reads the hand by m_SeatIdx on each access, so it always returns the current
            // remaining cards.
            get => getPlayerInfoBySeatIdx(RoomData.m_SeatIdx).remainCards;
        }

        public void didReceiveDaPaiSelect(DaPaiSelect msg, long receiveTimeTicks)
        {
            // The out-card hook runs for every seat. The selection UI is only built for the local
            // seat, and not while delegate play is on.
            OutCardSelectHook(msg.seatIndex);

            if (msg.seatIndex != selfSeatIdx) return;
            if (isInDelegate) return;

            var selfHand = SelfHandCard;
            List<List<TPDKUCardNo>> validCards = msg.ValidCards;

            // check my cards to hint and valid
            Func<TCardNo[], bool> checkValidCards = DDZAI.GetValidator(validCards);
            Advisor advisor = DDZAI.GetAdvisor(selfHand, validCards);

            PushMsgToSendQueue(new CardSelectModel()
            {
                cardArea = CardAreaType.Hand,
                cardAreaIndex = (int)TSeatType.stBottom,

                action = CardAction.Out,

                canSelect = msg.ValidCards.Count > 0,
                canPass = !msg.isLeader,
                
                advisor = advisor,
                validator = checkValidCards,

                selector = cards =>
                {
                    // A null or empty selection is sent as a pass; anything else is sent as a play
                    // of those cards.
                    if (cards == null || cards.Length == 0)
                    {
                        PushMsgToSendQueue(new Comm.Req.NullPai(RoomData.m_RoomName, selfSeatIdx));
                    }
                    else
                    {
                        PushMsgToSendQueue(new Comm.Req.DaPai(RoomData.m_RoomName, selfSeatIdx, cards));
                    }

                    UserReqOutCardHook();
                }
            });
        }

        public void didReceiveDaPai(DaPai msg, long receiveTimeTicks)
        {
            OutCardHook(msg.seatIndex);

            PlayerOutCards(msg.seatIndex, msg.cards);

            AfterOutOrPass(msg.seatIndex);

            // 动画节点
            var viewSeat = RoomData.SeatIndexToSeatType(msg.seatIndex);

            var comboType = msg.comboType;
            // A bomb or rocket that leads a round is downgraded to Invalid for the effect info and
            // the voice line. The action scene below still uses the original combo type.
            if (comboType == OutComboType.Bomb || comboType == OutComboType.Rocket)
            {
                if (RoomData.IsLeadingRound)
                {
                    comboType = OutComboType.Invalid;
                }
            }

            // The seat's previous out cards are discarded before the new play is shown.
            PushToView(new CardCmds(CardAreaType.Out, (int)viewSeat, null, CardAction.DisCard,
                        CardAreaType.Discard, 0, isInGameHistroy));

            var player = RoomData.getPlayerInfoBySeatIdx(msg.seatIndex);

            var actionType = CardCombToActionType(msg.comboType, msg.isBomb);
            var outCardEffectModel = new OutCardEffectModel()
            {
                viewSeat = viewSeat,
                cardNos = msg.cards,
                cardsInfo = (int)comboType,

                isBombExploded = msg.isBomb,
                isInGameHistroy = isInGameHistroy,
                onStartAction = () =>
                {
                    if (isInGameHistroy) return;
                    DDZAudioSourceMgr.Instance.PlayCardAliasVoice(comboType, viewSeat);
                },
                gameActionScene = actionType
            };

            // A stored action effect plays only when the combo has a scene and this is not a
            // history replay. The action is looked up by player name and falls back to default.
            if (actionType != StoredGameActionScene.None && !isInGameHistroy)
            {
                var actionModel = new GameActionModel<OutCardEffectModel>
                {
                    Scene = actionType,
                    Action = Components.App.database.UserInfos[player.m_Name]
                        ?.PropInfo?.GetValidGameAction(Components.App.database, actionType) ?? default,
                    Data = outCardEffectModel,
                };
                
                PushToView(actionModel);
            }
            else
            {
                // Without an action scene, the effect model's own card commands are pushed
                // instead.
                PushToView(outCardEffectModel.GetCardCmds());
            }

            // Any play ends the lead, so a later bomb in the same round keeps its type.
            RoomData.IsLeadingRound = false;
        }

        /// <summary>
        /// Maps a combo to an action scene: Bomb or Rocket only when the bomb exploded, and either
        /// plane type always. Bomb with isBombExploded false gives None.
        /// </summary>
        public StoredGameActionScene CardCombToActionType(OutComboType outCardType, bool isBombExploded)
        {
            if (outCardType == OutComboType.Bomb && isBombExploded)
            {
                return StoredGameActionScene.CardBomb;
            }

            if (outCardType == OutComboType.TriplesWithWings || outCardType == OutComboType.TriplesWithPairs)
            {
                return StoredGameActionScene.CardPlane;
            }

            if (outCardType == OutComboType.Rocket && isBombExploded)
            {
                return StoredGameActionScene.DDZRocket;
            }

            return StoredGameActionScene.None;
        }

        public void didReceiveNullPai(NullPai msg, long receiveTimeTicks)
        {
            // A pass also ends the local player's selection state through AfterOutOrPass.
            PassCardHook(msg.seatIndex);

            AfterOutOrPass(msg.seatIndex);

            var viewSeat = RoomData.SeatIndexToSeatType(msg.seatIndex);
            PushMsgToSendQueue(new PassModel()
            {
                seat = viewSeat,
                isHistory = isInGameHistroy
            });
            // The pass bubble is skipped during history replay.
            if (!isInGameHistroy)
            {
                PushMsgToSendQueue(new GameBubbleModel((int)viewSeat, "不要"));
            }
        }

        /// <summary>
        /// 收到出完得结果
        /// </summary>
        public void didReceiveDaPaiResult(DaPaiResult msg, long receiveTimeTicks)
        {
            //下一轮出牌 丢弃上一轮出过的牌
            PushMsgToSendQueue(CardCmdsExt.BuildDiscardOutCards(RoomData.PlayerCount, isInGameHistroy));

            // The round has ended, so the next play is a lead again.
            RoomData.IsLeadingRound = true;
        }

        public void didReceiveDaoFanSelect(DaoFanSelect msg, long receiveTimeTicks)
        {
            // Records the seat's op type in the shared DaoFan model, then pushes a clone so the
            // view's copy and its callbacks stay separate from the stored one.
            RoomData.DaoFanModel.SetOpType(RoomData.SeatIndexToSeatType(msg.seatIndex), msg.type);
            var model = RoomData.DaoFanModel.Clone();
            model.onRequest = () =>
            {
                // The request uses the local seat. The click topic carries the type from this
                // select message.
                PushMsgToSendQueue(new Comm.Req.DaoFan(RoomData.m_RoomName, selfSeatIdx));
                Components.App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(
                    Components.App.database, ActionTopic.ClickId.Bid, $"DaoFan:{msg.type}"
                    ));
            };

            model.onUpdateBubble = (seat, info) =>
            {
                PushToView(new GameBubbleModel(seat, info));
            };
            PushMsgToSendQueue(model);
        }

        public void didReceiveDaoFan(DaoFan msg, long receiveTimeTicks)
        {
            foreach (DaoFan.PlayerMultiplier playerMultiplier in msg.playerMultipliers)
            {
                // Entries with a negative seat index are skipped.
                if (playerMultiplier.seatIndex >= 0)
                {
                    RoomData.DaoFanModel.SetPlayerDaoFan(RoomData.SeatIndexToSeatType(playerMultiplier.seatIndex),
                                msg.type, playerMultiplier.multiplier);
                }
            }
            var model = RoomData.DaoFanModel.Clone();
            // The clone is stamped with the seat and type of this DaoFan, while per-seat
            // multipliers stay in the shared model.
            model.askDaoFanSeat = RoomData.SeatIndexToSeatType(msg.seatIndex);
            model.askDaoFanType = msg.type;

            model.onUpdateBubble = (seat, info) =>
            {
                PushToView(new GameBubbleModel(seat, info));
            };

            PushMsgToSendQueue(model);
        }

        public void didReceiveBomb(Bomb msg, long receiveTimeTicks)
        {
            // The server's bomb count replaces the local one, and game info is refreshed.
            RoomData.BombCount = msg.bombCount;
            PushMsgToSendQueue(RoomData.MakeGameInfo());
        }

        public void didReceiveCardCount(CardCount msg, long receiveTimeTicks)
        {
            var seat = (int)RoomData.SeatIndexToSeatType(msg.seatIndex);
            // The count is taken only once per view seat, while the stored value is still
            // negative; later counts for that seat are ignored.
            if (RoomData.CardCountModel.cardCount[seat] < 0)
            {
                RoomData.CardCountModel.cardCount[seat] = msg.cardCount;
                // View seat 0 keeps its layout; other seats switch their hand area to visible with
                // animation.
                if (seat > 0)
                {

                    PushMsgToSendQueue(new LayoutChangerModel() { layout = LayoutType.OtherHandVisible, areaType = CardAreaType.Hand, areaIndex = seat, showAnim = true});
                }

                // The card-count bubble is pushed only for a positive count.
                if (msg.cardCount > 0)
                {
                    var model = RoomData.CardCountModel;
                    model.onUpdateBubble = (index, info) =>
                    {
                        PushToView(new GameBubbleModel(index, info));
                    };
                    PushMsgToSendQueue(model);
                }
            }
        }

        public void didReceiveHandPai(HandPai msg, long receiveTimeTicks)
        {
            // Replaces the seat's hand with the server's cards; the player lookup is not
            // null-checked here.
            var player = RoomData.getPlayerInfoBySeatIdx(msg.seatIndex);
            player.clearCards();
            player.addCards(msg.handCards);
        }

        public void didReceiveWinFan(WinFan msg, long receiveTimeTicks)
        {
            // GameOver stops later player-info refreshes and makes CanHideSelfInfo false.
            RoomData.GamePhase = DDZGamePhase.GameOver;

            RoomData.m_MakerSeatIdx = msg.dealerSeatIndex;
            RoomData.isDealerWin = msg.isDealerWin;
            RoomData.AskedScore = msg.askedScore;
            RoomData.SpringMultiplier = msg.springMultiplier;
            RoomData.BombMultiplier = msg.bombMultiplier;
            // Scores are copied from the message; the balance screens and big-win checks read them
            // by server seat index.
            RoomData.PlayerScores = SysImport.ArrayCopy(msg.playerScores);
        }

        public void didReceiveFengDing(FengDing msg, long receiveTimeTicks)
        {
            // Passes the seat index to RoomData.SetFengDing.
            RoomData.SetFengDing(msg.seatIndex);
        }
    }
}
