/*
 * Drives an NCGZ table from server messages. Each didReceive handler updates NCGZRoomData and the
 * seat characters, then pushes card-move commands and view models to the view. Played cards sit in
 * a seat's out area, and point cards go to a shared pile at Point index PlayerCount. At the end of
 * a round that pile is handed to the round winner. Score updates arrive as partial PlayerGameData
 * deltas and are rebroadcast per seat. At game balance, an optional first screen for one winner
 * comes before the per-seat second balance screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Nornerio;
using GameBase;
using Common;
using SDH;
using ChinesePokerAI;
using Components.Card;
using Components.PlayerInfo;
using Components.Balance;
using Components.Cinematics;
using Components.PerspectiveBalance;
using static NCGZ.Comm.Resp;
using Common.GameModel.Flag;

namespace NCGZ
{
    public class NCGZRoomController : PokerRoomController<NCGZRoomData>
    {
        /// <summary>
        /// Counts FaPai messages since the last game start. The deal animation is pushed only once
        /// this reaches PlayerCount.
        /// </summary>
        int dealCardCount;

        public override void didReceiveGameStarted(TGameStartMsg msg, long receiveTimeTicks)
        {
            base.didReceiveGameStarted (msg, receiveTimeTicks);

            dealCardCount = 0;

            // 设置语音来源
            if (PokerAudioManager<NCGZAudioManager>.Instance != null)
            {
                for (int seatIndex = 0; seatIndex < RoomData.PlayerCount; seatIndex++) 
                {
                    // Copied per iteration because the lambda captures the variable, not its
                    // value. With seatIndex itself, every callback would see its final value,
                    // PlayerCount.
                    int capturedSeatIndex = seatIndex;
                    PokerAudioManager<NCGZAudioManager>.Instance.SetVoice (RoomData.SeatIndexToSeatType (seatIndex), () => {

                        return RoomData.GetVoiceInfo (capturedSeatIndex);

                    });
                }
            }
        }

        #region 结算

        /// <summary>
        /// Label for the total-score line, shared by the simple balance model and every seat's
        /// second-balance item list.
        /// </summary>
        private const string TotalScoreUnitName = "总分";

        public override void didReceiveGameBalance (TGameBalanceMsg msg, long receiveTimeTicks)
        {
            // SecondYouPlayerGetScore runs before ShowBalances, so the point-pile move to the
            // second-grade seat is queued ahead of the balance screens.
            SaveBalanceSimpleModel ();
            RecordGameTime();
            ResetCountdown();
            // 计时自动续费需求-防止第一把没开始结束之后倒计时被置为true
            RoomData.ResetDelegatePlaying ();
            UpdateDelegatePlaying (false);
            SecondYouPlayerGetScore ();
            ShowBalances ();
        }

        private void SaveBalanceSimpleModel()
        {
            NCGZRoomCharacter selfCharacter = RoomData.getPlayerInfoBySeatIdx (selfSeatIdx);
            // multiple carries the own seat's total score. isWinner is true only for a positive
            // total, so zero counts as not winning.
            m_CommDataBase.m_BalanceSimpleModel = new BalanceSimpleModel {
                unitName = TotalScoreUnitName,
                multiple = selfCharacter.gameData.totalScore,
                moneyChange = selfCharacter.m_WonChip,
                isWinner = (selfCharacter.gameData.totalScore > 0)
            };
        }

        #endregion

        #region 切换房间操作

        public override void RefreshUserViewOnReceiveMsg(TUpdatePlayerBaseInfoMsg msg)
        {
            // NCGZ 特殊逻辑变更, 游戏已经开始了, 所有人的信息已经由游戏进程操控, 不用在玩家坐下的时候自动刷新界面
            if (RoomData.m_GameStarted) 
            {
                return;
            }

            // 玩家坐下一定是准备的状态,防止玩家位置上有人时更新玩家数据没有准备图标
            base.RefreshUserViewOnReceiveMsg (msg);
        }

        public override void didReceivePlayerExitRoom(TPlayerExitRoomMsg msg, long receiveTimeTicks)
        {
            // The own seat is neither removed from m_CommDataBase nor shown leaving; only other
            // seats get both.
            if (msg.SeatIndex != m_CommDataBase.m_SeatIdx) 
            {
                m_CommDataBase.playerExit (msg.SeatIndex);
            }
            var is_self = (msg.SeatIndex == m_CommDataBase.m_SeatIdx);
            if (!is_self) 
            {
                PushToView (new TPlayerExitRoomViewCmd {
                    SeatIndex = msg.SeatIndex,
                    IsSelf = is_self
                });
            }
        }

        protected override void UpdateToolBar (bool canExit)
        {
            // Sets ExitHallAction.ToHome, then runs didReceiveRequestExitRoom with a fresh message
            // and time 0.
            Action onExitRoom = () => {
                m_exitAction = ExitHallAction.ToHome;
                TRequestExitRoomMsg exit_msg = new TRequestExitRoomMsg ();
                didReceiveRequestExitRoom (exit_msg, 0);
            };

            // The callback is attached only when exiting is allowed; otherwise the toolbar gets
            // null.
            RoomToolBarView.Model model = new RoomToolBarView.Model {
                canExitRoom = canExit,
                onExitRoom = canExit ? onExitRoom : null,
            };
            PushToView (model);
        }
        #endregion

        #region 发牌

        /// <summary>
        /// Each FaPai adds one seat's cards to its character. When the count threshold is met, the
        /// whole deal is animated at once: one Init-to-Hand move per seat with its remaining cards,
        /// plus the summed card count for the dealer model.
        /// </summary>
        public void didReceiveFaPai (FaPai msg, long receiveTimeTicks)
        {
            SetToPlayCard (isInGameHistroy);

            // reset countdown
            ResetCountdown ();
            dealCardCount++;

            NCGZRoomCharacter character = RoomData.getPlayerInfoBySeatIdx (msg.seatIndex);
            if (character != null) 
            {
                character.addCards (msg.cards);
            }

            // Example: with 4 seats, the first three FaPai messages only add cards. The fourth
            // pushes the dealer model, all four deal moves, the table scores and the hint-only
            // model for the own hand.
            if (dealCardCount >= RoomData.PlayerCount) 
            {
                int seatCount = RoomData.PlayerCount;
                CardMove[] cardMoves = new CardMove[seatCount];
                int cardNumber = 0;
                for (int i = 0; i < seatCount; i++) 
                {
                    TCardNo[] remainCards = getPlayerInfoBySeatIdx(i).remainCards;
                    cardMoves [i] = new CardMove (
                        CardAreaType.Init, 0, remainCards, CardAction.Deal,
                        CardAreaType.Hand, (int)RoomData.SeatIndexToSeatType (i));
                    cardNumber += remainCards.Length;
                }
                PushToView (new CardDealerModel(cardNumber, isInGameHistroy));
                PushToView (new CardCmds (cardMoves, isInGameHistroy));

                UpdateTableData ();
                PushToView (PreSelectModel ());
            }

            // Runs on every FaPai, so each seat's shown handCardCount follows the cards added so
            // far.
            UpdateAllPlayersGameData ();
        }

        /// <summary>
        /// Current hand of RoomData.m_SeatIdx; the advisors in this class are built from it.
        /// </summary>
        TCardNo[] SelfHandCard
        {
            get
            {
                return getPlayerInfoBySeatIdx (RoomData.m_SeatIdx).remainCards;
            }
        }

        #endregion

        #region 出牌

        /// <summary>
        /// Only the own seat, and only when not under delegate control, gets an interactive
        /// selection. msg.validCards become the point bundles that both the advisor and the
        /// validator work from. A round leader gets the timid advisor and a follower gets the
        /// negative one.
        /// </summary>
        public void didReceiveDaPaiSelect (DaPaiSelect msg, long receiveTimeTicks)
        {
            OutCardSelectHook (msg.seatIndex, false);

            if (msg.seatIndex == RoomData.m_SeatIdx
                && !isInDelegate) 
            {
                CardPointBundle[] pointBundles = Array.ConvertAll(msg.validCards, cs => new CardPointBundle(cs));

                TCardNo[] cards = SelfHandCard;
                Advisor advisor = msg.isRoundLeader
                    ? NCGZAI.GetTimidAdvisor (cards, pointBundles)
                    : NCGZAI.GetNegativeAdvisor (cards, pointBundles);
                Advisor advisorOfCancel = NCGZAI.GetAdvisorOfCancel (cards);
                Func<TCardNo[], bool> validator = NCGZAI.GetValidator (pointBundles);

                PushToView (new CardSelectModel {
                    cardArea = CardAreaType.Hand,
                    cardAreaIndex = 0,
                    action = CardAction.Out,
                    canSelect = true,
                    advisor = advisor,
                    advisorOfCancel = advisorOfCancel,
                    validator = validator,
                    selector = (cardNos) => {
                        // The chosen cards are sent as a DaPai request. The hand itself shrinks
                        // only when the server's DaPai message arrives and calls delCards.
                        PushToComm (new Comm.Req.DaPai (m_CommDataBase.m_RoomName, m_CommDataBase.m_SeatIdx, cardNos));
                        UserReqOutCardHook ();
                    },
                });
            }
        }

        /// <summary>
        /// Hint-only model for the own hand. canSelect is false and no validator or selector is
        /// set, and interaction is banned while delegating.
        /// </summary>
        private CardSelectModel PreSelectModel ()
        {
            TCardNo[] cards = SelfHandCard;
            Advisor advisor = NCGZAI.GetBasicAdvisor (cards);
            Advisor advisorOfCancel = NCGZAI.GetAdvisorOfCancel (cards);
            return new CardSelectModel
            {
                cardArea = CardAreaType.Hand,
                cardAreaIndex = 0,
                canSelect = false,
                advisor = advisor,
                advisorOfCancel = advisorOfCancel,
                banInteract = isInDelegate,
            };
        }

        /// <summary>
        /// Handles one seat's play. The seat's previous out cards are filtered for point cards
        /// before the new cards are stored under LastRound + 1, because the filter must see the
        /// previous play, not the one just received.
        /// </summary>
        public void didReceiveDaPai (DaPai msg, long receiveTimeTicks)
        {
            OutCardHook (msg.seatIndex, false);

            NCGZRoomCharacter character = RoomData.getPlayerInfoBySeatIdx (msg.seatIndex);
            TCardNo[] scoreCards = null;
            if (character != null) 
            {
                // 移除手上的牌
                character.delCards (msg.cards);
                // 添加出的牌
                int lastRound = character.LastRound;
                scoreCards = FilterScoreCard (character.getOutCardsByRound (lastRound));
                character.addOutCards (lastRound + 1, msg.cards);
            }

            // 更新出牌(这里要先添加出的牌, 再更新出牌)
            TSeatType viewSeat = RoomData.SeatIndexToSeatType (msg.seatIndex);
            // Only the stBottom view seat gets a refreshed hint model built from SelfHandCard.
            if (viewSeat == TSeatType.stBottom) 
            {
                PushToView (PreSelectModel ());
            }

            // 更新动画
            CardMove[] curRoundMoves = new CardMove[3];
            // 上一轮的分数牌收到左上角
            curRoundMoves [0] = new CardMove (
                src: CardAreaType.Out,
                srcIndex: (int)viewSeat,
                cards: scoreCards,
                action: CardAction.GetPoint,
                dest: CardAreaType.Point,
                destIndex: RoomData.PlayerCount);
            // 上一轮出的牌收到弃牌区
            curRoundMoves [1] = new CardMove (
                src: CardAreaType.Out,
                srcIndex: (int)viewSeat,
                cards: null,
                action: CardAction.DisCard,
                dest: CardAreaType.Discard,
                destIndex: 0);
            // 新出的牌出到出牌区
            curRoundMoves [2] = new CardMove (
                src: CardAreaType.Hand,
                srcIndex: (int)viewSeat,
                cards: msg.cards,
                action: CardAction.Out,
                dest: CardAreaType.Out,
                destIndex: (int)viewSeat,
                cardsInfo: (int)NCGZAI.Recognize (msg.cards));
            
            // The three moves go as one batch, in order. First, the seat's previous point cards go
            // to the shared pile at Point index PlayerCount. Next, its previous out cards go to
            // the discard area. Last, the new cards go into its out area, tagged with the
            // NCGZAI.Recognize result.
            PushToView (new CardCmds (curRoundMoves, isInGameHistroy));

            // 更新分数
            RoomData.roundScore = msg.roundScore;
            // Both table scores come from the server on each play. UpdateTableData then pushes
            // them with no round winner.
            RoomData.remainingScore = msg.remainingScore;

            UpdateTableData ();
            UpdateAllPlayersGameData ();
        }

        /// <summary>
        /// Keeps cards whose rank, looked up through CardsCommon.cardNoToUCardNo, is uc5, ucT or
        /// ucK. A null input yields an empty array rather than null.
        /// </summary>
        private TCardNo[] FilterScoreCard (TCardNo[] cards)
        {
            if (cards == null) return new TCardNo[0];
            return Array.FindAll (cards, (c) => {
                var uc = CardsCommon.cardNoToUCardNo [(int)c];
                return uc == TUCardNo.uc5 || uc == TUCardNo.ucT || uc == TUCardNo.ucK;
            });
        }
        #endregion

        #region 弃权

        /// <summary>
        /// A pass shows the 不要 bubble with the pass sound for any non-negative view seat. It then
        /// clears the seat's previous play as didReceiveDaPai does, but adds no new out cards and
        /// leaves the character's out-card rounds unchanged.
        /// </summary>
        public void didReceiveQiPai (QiPai msg, long time)
        {
            PassCardHook (msg.seatIndex, false);

            TSeatType viewSeat = RoomData.SeatIndexToSeatType (msg.seatIndex);
            // 出现不要
            if ((int)viewSeat >= 0) 
            {
                PushToView (new GameBubbleModel ((int)viewSeat, "不要", () => {
                    PokerAudioManager<NCGZAudioManager>.Instance?.PlayPass (viewSeat);
                }));
            }

            // 底栏提示
            if (viewSeat == TSeatType.stBottom) 
            {
                PushToView (PreSelectModel ());
            }

            // 更新动画
            NCGZRoomCharacter character = RoomData.getPlayerInfoBySeatIdx (msg.seatIndex);
            TCardNo[] scoreCards = null;
            if (character != null) 
            {
                int lastRound = character.LastRound;
                scoreCards = FilterScoreCard (character.getOutCardsByRound (lastRound));
            }

            // 动画
            CardMove[] curRoundMoves = new CardMove[2];
            // 上一轮的分数牌收到左上角
            curRoundMoves [0] = new CardMove (
                CardAreaType.Out, (int)viewSeat, scoreCards,
                CardAction.GetPoint, CardAreaType.Point, RoomData.PlayerCount);
            // 上一轮出的牌收到弃牌区
            curRoundMoves [1] = new CardMove (
                CardAreaType.Out, (int)viewSeat, null,
                CardAction.DisCard, CardAreaType.Discard, 0);

            PushToView (new CardCmds (curRoundMoves, isInGameHistroy));
        }

        #endregion

        #region 回合结束结算

        /// <summary>
        /// Ends a round. roundScore is zeroed before UpdateTableData, so the table shows 0 together
        /// with the winner seat. The moves form one array of 2 * seatCount + 1: index 0 sends the
        /// shared pile to the winner, 1..seatCount send msg.pickedCards from each out area to the
        /// winner, and the rest discard. Example with 4 seats: 9 moves, with picks at 1-4 and
        /// discards at 5-8.
        /// </summary>
        public void didReceiveDaPaiResult (DaPaiResult msg, long receiveTimeTicks)
        {
            RoomData.roundScore = 0;

            UpdateTableData (msg.maxSeatIndex);

            int seatCount = RoomData.PlayerCount;
            TSeatType winnerSeat = RoomData.SeatIndexToSeatType (msg.maxSeatIndex);

            CardMove[] cardMoves = new CardMove[2 * seatCount + 1];

            cardMoves [0] = new CardMove (
                CardAreaType.Point, RoomData.PlayerCount, null, CardAction.GetPoint,
                CardAreaType.Point, (int)winnerSeat);

            for (int i = 0; i < seatCount; i++)
            {
                cardMoves[1 + i] = new CardMove (
                    src: CardAreaType.Out,
                    srcIndex: i,
                    cards: msg.pickedCards,
                    action: CardAction.GetPoint,
                    dest: CardAreaType.Point,
                    destIndex: (int)winnerSeat);
                cardMoves[1 + i + seatCount] = new CardMove (
                    src: CardAreaType.Out,
                    srcIndex: i,
                    cards: null,
                    action: CardAction.DisCard,
                    dest: CardAreaType.Discard,
                    destIndex: 0);
            }

            PushToView (new CardCmds (cardMoves, isInGameHistroy));
        }

        #endregion

        #region 墩里的牌

        /// <summary>
        /// Reveals a seat's remaining hand. The cards move from hand to the seat's out area, and
        /// point cards go to the shared pile only when msg.score is positive. The out area is then
        /// discarded, and the three commands are pushed separately in that order.
        /// </summary>
        public void didReceiveHandPai (HandPai msg, long time)
        {
            TSeatType seat = RoomData.SeatIndexToSeatType (msg.seatIndex);

            PushToView (new CardCmds (
                src: CardAreaType.Hand,
                srcIndex: (int)seat,
                cards: msg.handCards,
                action: CardAction.DisCard,
                dest: CardAreaType.Out,
                destIndex: (int)seat,
                isHistory: isInGameHistroy));

            if (msg.score > 0)
            {
                PushToView (new CardCmds (
                    src: CardAreaType.Out,
                    srcIndex: (int)seat,
                    cards: msg.scoreCards,
                    action: CardAction.GetPoint,
                    dest: CardAreaType.Point,
                    destIndex: RoomData.PlayerCount,
                    isHistory: isInGameHistroy));
            }

            PushToView (new CardCmds (
                src: CardAreaType.Out,
                srcIndex: (int)seat,
                cards: null,
                action: CardAction.DisCard,
                dest: CardAreaType.Discard,
                destIndex: 0,
                isHistory: isInGameHistroy));
        }

        #endregion

        #region 玩家游戏数据

        /// <summary>
        /// Each entry becomes a delta built from Empty with only dunCount, jokerCount and gotScore
        /// set. The merge therefore leaves grade and the balance scores untouched and records
        /// changes for dunCount and gotScore.
        /// </summary>
        public void didReceiveUpdateScores (UpdateScores msg, long receiveTimeTicks)
        {
            foreach (var data in msg.dataList)
            {
                var gameData = new PlayerGameData (PlayerGameData.Empty) {
                    dunCount = data.dunCount,
                    jokerCount = data.jokerCount,
                    gotScore = data.gotScore,
                };

                RoomData.ChangePlayerGameDataByIndex (data.seatIndex, gameData);
            }

            UpdateAllPlayersGameData ();
        }

        /// <summary>
        /// Sets only the grade of one seat and refreshes just that seat, which also pushes its You
        /// flag.
        /// </summary>
        public void didReceiveCardCountHint (CardCountHint msg, long receiveTimeTicks)
        {
            var gameData = new PlayerGameData (PlayerGameData.Empty) {
                grade = msg.grade,
            };
            RoomData.ChangePlayerGameDataByIndex (msg.seatIndex, gameData);

            UpdateSinglePlayerGameData (msg.seatIndex);
        }

        /// <summary>
        /// Applies the server's per-seat PlayerGameData through the same delta merge, so any field
        /// sent at its sentinel keeps the local value.
        /// </summary>
        public void didReceiveWinFan (WinFan msg, long receiveTimeTicks)
        {
            foreach (var d in msg.dataList)
            {
                RoomData.ChangePlayerGameDataByIndex (d.seatIndex, d.gameData);
            }

            UpdateAllPlayersGameData ();
        }
        #endregion

        #region 推送消息更新

        /// <summary>
        /// Omitted scores are sent as int.MinValue, and a negative winnerSeatIndex is sent as seat
        /// type -1.
        /// </summary>
        void UpdateTableData(int winnerSeatIndex=-1, bool withRoundScore=true, bool withRemainingScore=true)
        {
            PushToView (new GameDataModel {
                roundScore = withRoundScore ? RoomData.roundScore : int.MinValue,
                remainingScore = withRemainingScore ? RoomData.remainingScore : int.MinValue,
                roundWinnerSeat = winnerSeatIndex < 0 ? (TSeatType)(-1) : RoomData.SeatIndexToSeatType (winnerSeatIndex),
            });
        }

        /// <summary>
        /// GetPlayerGameDataByIndex consumes the seat's pending changes, so this push is the one
        /// that carries them to the view.
        /// </summary>
        void UpdateSinglePlayerGameData(int seatIndex)
        {
            View.SinglePlayerGameData singlePlayerGameData = new View.SinglePlayerGameData () {
                seatType = RoomData.SeatIndexToSeatType (seatIndex),
                playerGameData = RoomData.GetPlayerGameDataByIndex (seatIndex),
            };
            var model = new View.PlayerGameDataViewModel
            {
                singlePlayerGameDatas = new List<View.SinglePlayerGameData>
                {
                    singlePlayerGameData
                },
            };
            PushToView (model);

            UpdateYouLevel (singlePlayerGameData.seatType, singlePlayerGameData.playerGameData);
        }

        /// <summary>
        /// Builds one model with every seat's data, so a single call consumes the pending changes
        /// of all seats.
        /// </summary>
        void UpdateAllPlayersGameData ()
        {
            List<View.SinglePlayerGameData> singlePlayerListGameData = new List<View.SinglePlayerGameData>();
            for (int seatIndex = 0; seatIndex < RoomData.PlayerCount; seatIndex++) 
            {
                singlePlayerListGameData.Add (new View.SinglePlayerGameData () {
                    seatType = RoomData.SeatIndexToSeatType (seatIndex),
                    playerGameData = RoomData.GetPlayerGameDataByIndex (seatIndex),
                });
            }
            var model = new View.PlayerGameDataViewModel
            {
                singlePlayerGameDatas = singlePlayerListGameData,
            };
            PushToView (model);

            singlePlayerListGameData.ForEach ((x) => {
                UpdateYouLevel (x.seatType, x.playerGameData);
            });
        }

        /// <summary>
        /// The flag level is grade + 1, and seats whose grade is Invalid get no flag push.
        /// </summary>
        void UpdateYouLevel(TSeatType seatType, PlayerGameData playerGameData)
        {
            if (playerGameData.grade != WinGrade.Invalid) 
            {
                int youLevel = ((int)playerGameData.grade) + 1;
                PushToView (new YouFlag ((int)seatType, youLevel));
            }
        }

        void ClearYouLevelFlags()
        {
            for (int seatIndex = 0; seatIndex < RoomData.PlayerCount; seatIndex++) 
            {
                PushToView (new YouFlag (seatIndex, 0));
            }
        }
        #endregion

        #region 结算界面

        /// <summary>
        /// Shows the first balance screen for the seat picked by GetBalanceFirstSeatIndex, or goes
        /// straight to the second screen when none qualifies. Sharing is enabled only when that
        /// seat is the own one and its total reaches the big-win threshold. The finish callback is
        /// wrapped by shareCtrler.WrapWaitShareDone; when it runs, it hides the first screen and
        /// shows the second.
        /// </summary>
        void ShowBalances()
        {
            shareCtrler.Init (PushToView);

            int leftSeatIndex = GetBalanceFirstSeatIndex ();
            if (leftSeatIndex >= 0) 
            {
                shareCtrler.CanShare = (leftSeatIndex == selfSeatIdx && RoomData.GetPlayerGameDataByIndex(leftSeatIndex).totalScore >= Configs.GetBigWinThreshold(AppController.GameSign));

                BalanceFirstModel model = GetBalanceFirstModel (leftSeatIndex);
                model.onShow = () => OnShowBalance1 ();
                model.finishCallback = shareCtrler.WrapWaitShareDone(() => 
                {
                    PushToView (new BalanceFirstModel { isShow = false });
                    ShowBalanceSecond ();
                });
                PushToView (model);

                // 上报游戏数据第一张牌桌
                GAImportRoom.ShowBalanceFirst ();
            } 
            else 
            {
                shareCtrler.CanShare = false;
                ShowBalanceSecond ();
            }
        }

        /// <summary>
        /// Returns the own seat at once if its total is positive, wherever it falls in the loop.
        /// Otherwise it returns the seat with the highest total that is both at least the big-win
        /// threshold and above 0, with ties keeping the lower index, or -1. Example: threshold 100,
        /// totals [150, 300, -20] and own seat 2. Seat 0 is taken, then replaced by seat 1, and 1
        /// is returned.
        /// </summary>
        int GetBalanceFirstSeatIndex()
        {
            int seatIndex = -1;
            int bigWinScore = 0;
            for (int j = 0; j < RoomData.PlayerCount; j++) 
            {
                var gameData = RoomData.GetPlayerGameDataByIndex (j);
                int curScore = gameData.totalScore;
                if (j == selfSeatIdx && curScore > 0)
                {
                    return selfSeatIdx;
                }
                if (curScore >= Configs.GetBigWinThreshold(AppController.GameSign) && curScore > bigWinScore) 
                {
                    bigWinScore = curScore;
                    seatIndex = j;
                }
            }
            return seatIndex;
        }

        /// <summary>
        /// Builds the first screen for one seat, always marked as winner and big win. forceWuxing
        /// is the seat's oldMoney from its change model. youLevel is the raw grade, without the + 1
        /// used for table flags.
        /// </summary>
        BalanceFirstModel GetBalanceFirstModel(int seatIndex)
        {
            NCGZRoomCharacter character = RoomData.getPlayerInfoBySeatIdx (seatIndex);
            var gameData = character.gameData;
            View.Balance.PlayerBalanceFirst playerBalanceInfo = new View.Balance.PlayerBalanceFirst () {
                isWinner = true,
                isBigWin = true,
                playerModel = m_CommDataBase.GetPlayerModel (seatIndex, Common.GameModel.PlayerModel.Status.Joined),
                cards = character.getAllOutCards (),
                youLevel = (int)gameData.grade,
                scores = {
                    dunScore = gameData.dunScore,
                    kingScore = gameData.jokerScore,
                    normalScore = gameData.gotScore,
                    totalScore = gameData.totalScore,
                    gradeScore = gameData.gradeScore,
                },
            };
            playerBalanceInfo.playerModel.forceWuxing = m_CommDataBase.getPlayerInfoBySeatIdx (seatIndex).MakeInfoChangesModel (m_CommDataBase.SeatIndexToSeatType (seatIndex)).oldMoney;
            var playerInfo = GetPlayerInfoModel(seatIndex);
            return new BalanceFirstModel {
                isShow = true,
                playerInfos = new PlayerInfoModel[] {playerInfo},
                balanceInfos = new PlayerBalance[] {playerBalanceInfo},
            };
        }

        PlayerInfoModel GetPlayerInfoModel (int seatIndex)
        {
            TSeatType seat = RoomData.SeatIndexToSeatType (seatIndex);
            PlayerInfoModel result = new PlayerInfoModel ();
            result.seat = seat;
            result.info = RoomData.getPlayerInfoBySeatIdx (seatIndex).MakeInfoViewModel ();
            result.changes = RoomData.getPlayerInfoBySeatIdx (seatIndex).MakeInfoChangesModel (seat);
            return result;
        }

        /// <summary>
        /// Moves the shared point pile to each seat whose grade is WinGrade.Second, with one
        /// command per such seat.
        /// </summary>
        void SecondYouPlayerGetScore()
        {
            for (int i = 0; i < RoomData.PlayerCount; i++) 
            {
                var gameData = RoomData.GetPlayerGameDataByIndex (i);

                if (gameData.grade == WinGrade.Second) 
                {
                    TSeatType seat = RoomData.SeatIndexToSeatType (i);
                    PushToView (new CardCmds(
                        CardAreaType.Point, RoomData.PlayerCount, null, CardAction.GetPoint,
                        CardAreaType.Point, (int)seat, isInGameHistroy));
                }
            }
        }

        void ShowBalanceSecond()
        {
            // 金币結算
            PushToView(new GameIntroModel(GameIntroModel.State.Balance, false));

            Components.PerspectiveBalance.BalanceSecondModel balance2Model = BuildBalance2Model(shareCtrler);
            PushToView (balance2Model);
            OnShowBalance2 ();
        }

        /// <summary>
        /// Builds one second-balance entry per seat. Every seat gets its total and, when graded, a
        /// You flag with the raw grade value. Only the own seat gets the breakdown, each item only
        /// when non-zero, plus a fixed 底分 line of -100.
        /// </summary>
        protected override List<PlayerBalanceSecondModel> getPlayerBalanceSecondModels()
        {
            int seatCount = RoomData.PlayerCount;

            var result = new List<PlayerBalanceSecondModel> ();
            for (int seatIndex = 0; seatIndex < seatCount; seatIndex++)
            {
                PlayerBalanceSecondModel model = new PlayerBalanceSecondModel ();
                result.Add (model);

                model.seat = RoomData.SeatIndexToSeatType (seatIndex);

                NCGZRoomCharacter character = RoomData.getPlayerInfoBySeatIdx (seatIndex);
                model.playerModelBeforeBalance = RoomData.GetPlayerModel(seatIndex, Common.GameModel.PlayerModel.Status.Joined);
                model.playerInfoChangesModel = character.MakeInfoChangesModel (RoomData.SeatIndexToSeatType (seatIndex));

                if (model.playerModelBeforeBalance.info != null) 
                {
                    // Rebuilds the pre-balance amount from the current one. Example: wuxing 1200
                    // with a moneyChange of 200 gives 1000. This is skipped when the player has no
                    // info.
                    model.playerModelBeforeBalance.forceWuxing = model.playerModelBeforeBalance.info.UserInfo.wuxing - model.playerInfoChangesModel.moneyChange;
                }

                // Read through the getter, which clears this seat's pending changes.
                var gameData = character.gameData;
                // A total of zero counts as not won.
                model.isWon = (gameData.totalScore > 0);

                if (seatIndex == RoomData.m_SeatIdx) 
                {
                    if (gameData.gotScore != 0) 
                    {
                        model.balanceItems.Add (new BalanceItem ("捡分", gameData.gotScore));
                    }
                    if (gameData.dunScore != 0) 
                    {
                        model.balanceItems.Add (new BalanceItem ("墩分", gameData.dunScore));
                    }
                    if (gameData.jokerScore != 0) 
                    {
                        model.balanceItems.Add (new BalanceItem ("王分", gameData.jokerScore));
                    }
                    if (gameData.gradeScore != 0) 
                    {
                        model.balanceItems.Add (new BalanceItem ("名次", gameData.gradeScore));
                    }

                    model.balanceItems.Add (new BalanceItem ("底分", -100L));
                }

                model.balanceItems.Add (new BalanceItem (TotalScoreUnitName, gameData.totalScore));

                if (gameData.grade != WinGrade.Invalid) 
                {
                    int youLevel = (int)gameData.grade;
                    model.playerFlagDatas.Add (new PlayerFlagData (PlayerFlag.You, youLevel));
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Resets the view for a new game. It clears all card areas, pushes a GameDataModel with
        /// its -1 defaults, resets player game data and sets each of the PlayerCount flags to level
        /// 0.
        /// </summary>
        protected override void ResetGameView ()
        {
            PushToView (new CardCmds {
                reset = true,
            });
            PushToView (new GameDataModel ());
            PushToView (new View.PlayerGameDataViewModel {
                isReset = true,
            });
            ClearYouLevelFlags ();
        }
    }
}
