/*
 * Turns server messages for a team card game into queued view models. Each didReceive/Receive
 * handler updates the per-seat player info in RoomData, then pushes card moves, flags, bubbles,
 * selectors and audio through PushMsgToSendQueue or PushToView. Game start resets team ids, You
 * levels and flags. FaPai messages are counted until every seat is dealt, and only then is the
 * deal animation built. DaPaiSelect opens a hand selector whose callback sends DaPai or NullPai
 * requests, and the matching responses update hands and restore the selectors. WinFan stores a
 * team result in RoomData that the tax and balance handlers read later; BalanceFinish and
 * ResetGameView clear the table for the next game.
 */
namespace WELBENO
{
    using System.Collections.Generic;
    using System.Linq;
    using ChinesePokerAI;
    using Components;
    using Components.Activity.Share;
    using static Components.App;
    using Components.Balance;
    using Components.Card;
    using Components.Card.Updater;
    using Components.Cinematics;
    using Components.PerspectiveBalance;
    using Components.PlayerInfo;
    using GameBase;
    using UnityEngine;
    using Common;
    using Common.GameModel;
    using Common.GameModel.Chat;
    using Common.GameModel.Flag;
    using Components.Audio;
    using Common.GameModel.GameResult;
    using Common.GameModel.GameResult.View;
    using Components.ResourceDatabase;
    using Components.UI.Money;
    using WELBENO.Comm;
    using static WELBENO.Comm.Req;
    using static WELBENO.Comm.Resp;
    using WELBENO.View;
    using WELBENO.View.Balance;
    using NCGZ;
    using WELBENO.AI;

    /// <summary>
    /// Room controller bound to WELBENORoomData; queueing, countdown, delegate state,
    /// history/replay flags and the base message handlers come from PokerRoomController.
    /// </summary>
    public class WELBENORoomController : PokerRoomController<WELBENORoomData>
    {
        /// <summary>
        /// Number of FaPai messages received since the last game start. It is reset in
        /// didReceiveGameStarted, and the deal animation is built once it reaches PlayerCount.
        /// </summary>
        private int dealCardCount;
        /// <summary>
        /// True while the local player has been handed control of the top seat's hand by
        /// DaPaiSelect. OutCardFinish clears it after the top seat plays or passes. The
        /// DaPai/NullPai hooks, PushQAModel and the urge trash-talk view all depend on it.
        /// </summary>
        private bool isControlFriend;

        #region event
        
        #region BeforeInHand
        public override void didReceiveGameStarted(TGameStartMsg msg, long receiveTimeTicks)
        {
            // The base handler runs first; everything below reads PlayerCount and per-seat data
            // from RoomData.
            base.didReceiveGameStarted(msg, receiveTimeTicks);

            var amat = PokerAudioManager<WELBENOAudioManager>.Instance;
            if (amat != null)
            {
                for (var i = 0; i < RoomData.PlayerCount; i++)
                {
                    // The loop index is copied into a local because the lambda runs later.
                    // Capturing i directly would make every seat's voice lookup see the final loop
                    // value, PlayerCount.
                    var seatIndex = i;
                    amat.SetVoice(RoomData.SeatIndexToSeatType(i), () => RoomData.GetVoiceInfo(seatIndex));
                }
            }

            // Both arrays are rebuilt for each game. teamIDs is indexed by seat type, which is the
            // view position, while youLevel is indexed by server seat index. Callers must use the
            // matching index kind.
            RoomData.teamIDs = new int[RoomData.PlayerCount];
            RoomData.youLevel = new int[RoomData.PlayerCount];
            for (var i = 0; i < RoomData.PlayerCount; i++)
            {
                var playInfo = RoomData.getPlayerInfoBySeatIdx(i);
                // The team id is computed relative to teamIDStartSeat, which is the local player's
                // seat index, so the team split is anchored on this client's seat.
                var teamID = WELBENORoomData.GetTeamID(i, teamIDStartSeat);
                var seatType = RoomData.SeatIndexToSeatType(i);
                RoomData.teamIDs[(int) seatType] = teamID;
                var playerModel = RoomData.GetPlayerModel(i, PlayerModel.Status.Joined);
                // forceWuxing is set from the user's current wuxing so the seat shows that value
                // from the start of the game.
                playerModel.forceWuxing = playerModel.info.UserInfo.wuxing;
                PushMsgToSendQueue(playerModel);
                // Every per-seat flag and score is pushed in its off/zero state so nothing carries
                // over on screen from the previous game.
                PushMsgToSendQueue(new TeamFlag((int) seatType, teamID));
                PushMsgToSendQueue(new DunFlag((int) seatType, false));
                PushMsgToSendQueue(new LiangPaiFlag((int) seatType, false));
                PushMsgToSendQueue(new YouFlag((int) seatType, 0));
                PushMsgToSendQueue(new PlayerScoreModel((int) seatType, 0));
                // -1 marks "no You level yet"; ResetYouLevel writes the same value, and balance
                // screens pass it through unchanged if the seat never finished.
                RoomData.youLevel[i] = -1;
            }

            // lastScores is only set by WinFan when a hand ends without a balance, so the previous
            // team scores appear only between hands of an unfinished game.
            var lastScores = RoomData.lastScores;
            if (lastScores != null)
            {
                PushMsgToSendQueue(new LastGameScoreModel(WELBENORoomData.GetTeamScore(lastScores, teamIDStartSeat), false));
            }

            // Must be reset here because didReceiveFaPai compares it against PlayerCount to detect
            // the end of dealing.
            dealCardCount = 0;

            PushMsgToSendQueue(new ScoreInTableModel(0));
            PushToView(new DelegateShowHideGroupView.Model {
                isShow = true
            });
            InitQASelect();
            InitUrgePlayerTrashTalkView();

            // Money display is frozen only in live play. It is unfrozen by didReceiveFinalMoney or
            // by the first didReceiveLiangPaiQuestionSelect, with a 30 second timeout on the view
            // side.
            if (!isInGameHistroy && !AppController.Instance.IsReplay)
            {
                RoomData.isFreezingMoneyChange = true;
                PushToView(new FreezeSelfMoneyView.Model
                {
                    freeze = true,
                    money = RoomData.getPlayerInfoByTSeatType(TSeatType.stBottom).m_Chip,
                    timeout = 30f
                }, false);
            }
        }

        public void didReceiveFanPai(FanPai msg, long ticks)
        {
            // Remembered so the deal step can find which seat holds this card and highlight it.
            RoomData.makerCard = msg.card;
        }

        public void didReceiveFaPai(FaPai msg, long receiveTimeTicks)
        {

            ResetCountdown();

            // The counter advances on every FaPai, even when no player info exists for the seat.
            dealCardCount++;
            var playerInfo = getPlayerInfoBySeatIdx(msg.seatIndex);
            if (playerInfo != null)
            {
                playerInfo.addCards(msg.cards);
            }

            if (msg.seatIndex == RoomData.m_SeatIdx)
            {
                // ToList makes a separate list, so later removals from remainCards leave this
                // initial hand intact for the first balance screen.
                selfInitialHandCard = msg.cards.ToList();
            }

            // Once one FaPai per seat has arrived, all hands are animated together from the cards
            // accumulated in each player's remainCards.
            if (dealCardCount >= RoomData.PlayerCount)
            {
                SetToPlayCard(isInGameHistroy);
                // Defaults to the local seat. Only the other seats are searched, so if none of
                // them holds makerCard, the bottom hand is where the card gets highlighted.
                var makerSeat = TSeatType.stBottom;
                var tAreaCnt = RoomData.PlayerCount;
                var cardMoves = new CardMove[tAreaCnt];
                int allCardCnt = 0;
                for (var sIdx = 0; sIdx < tAreaCnt; sIdx++)
                {
                    var handCard = getPlayerInfoBySeatIdx(sIdx).remainCards;
                    var seat = RoomData.SeatIndexToSeatType(sIdx);
                    // One Deal move per seat from the Init area into that seat's hand, with the
                    // seat type as the area index.
                    cardMoves[sIdx] = new CardMove(CardAreaType.Init, 0, handCard, CardAction.Deal, CardAreaType.Hand, (int)seat);
                    allCardCnt += handCard.Length;
                    if (seat != TSeatType.stBottom && System.Array.IndexOf(handCard , RoomData.makerCard) > -1)
                    {
                        makerSeat = seat;
                    }
                }

                // Four default-valued cards stand in for the base pile. They are counted into the
                // dealer total; for example, hands of 10, 10, 10 and 10 give allCardCnt 40 + 4 =
                // 44.
                var cards = new TCardNo[4];
                allCardCnt += cards.Length;

                PushMsgToSendQueue(new CardDealerModel(allCardCnt, isInGameHistroy));

                // Captured by the callback below, which runs once per dealt area, so the deal
                // sound starts only on the first call.
                bool playedAudio = false;

                var ccAction = new System.Action<ICardObject[], CardAction>((co, ca) =>
                {
                    if (!playedAudio && PokerAudioManager<WELBENOAudioManager>.Instance != null)
                    {
                        playedAudio = true;
                        PokerAudioManager<WELBENOAudioManager>.Instance.StartCoroutine(PokerAudioManager<WELBENOAudioManager>.Instance.PlayDealCardsForSecondsCo(1.5f));
                    }

                    // For the area whose index equals makerSeat, the card object carrying
                    // makerCard's value is marked selected. Its area is then re-sorted, with
                    // animation only outside history.
                    if ((TSeatType)co[0].cardArea.areaIndex == makerSeat)
                    {
                        var cardObj = System.Array.Find(co, cardObj => cardObj.Value == (int)RoomData.makerCard);

                        if (cardObj != null)
                        {
                            cardObj.isSelected = true;
                            cardObj.cardArea.ReSort(!isInGameHistroy);
                        }
                    }
                }); 

                PushMsgToSendQueue(new CardCmds(cardMoves, isInGameHistroy, ccAction));
                // A second command moves the four base cards into the Base area; only after it
                // finishes is the table-score background shown.
                cardMoves = new[]
                {
                    new CardMove(CardAreaType.Init, 0, cards, CardAction.PutBase, CardAreaType.Base, 0, 0)
                };
                PushMsgToSendQueue(new CardCmds(cardMoves, isInGameHistroy, (co, ca) =>
                {
                    PushMsgToSendQueue(new TableScoreBgFlag() { show = true });
                }));
                // Enables selection on the local hand (area index 0), with interaction banned
                // while in delegate mode.
                PushMsgToSendQueue(new CardAreaSelectorModel
                {
                    cardArea = CardAreaType.Hand,
                    cardAreaIndex = 0,
                    canSelect = true,
                    banInteract = isInDelegate,
                });

                // In live play a one-second pause follows the deal before later queued messages
                // run.
                if(!isInGameHistroy)
                    PushMsgToSendQueue(new DelayTimeModel(1f, null));
            }
        }
        /// <summary>
        /// Current local hand; it changes as cards are dealt and played.
        /// </summary>
        private TCardNo[] SelfHandCard => getPlayerInfoBySeatIdx(RoomData.m_SeatIdx).remainCards;

        #endregion BeforeInHand
        #region BySeatIndex

        public void didReceiveDun(Dun msg, long ticks)
        {
            var playerInfo = RoomData.getPlayerInfoBySeatIdx(msg.seatIndex);
            if (playerInfo != null)
            {
                // Count and cards are stored only, and are displayed later when didReceiveXiaYu
                // arrives for this seat.
                playerInfo.DunCount = msg.count;
                playerInfo.DunCards = msg.cards;
            }
        }

        public void didReceiveXiaYu(XiaYu msg, long ticks)
        {
            // The first entry of seatIndex is the seat whose Dun is shown. All entries of
            // seatIndex pair element-wise with moneyChange for the money transfer below.
            var playerInfo = RoomData.getPlayerInfoBySeatIdx(msg.seatIndex[0]);
            if (playerInfo != null)
            {
                var seat = RoomData.SeatIndexToSeatType(msg.seatIndex[0]);
                PushMsgToSendQueue(new DunFlag
                {
                    index = (int)seat,
                    yes = true,
                });
                // In history only the Dun flag is set. The bubble, the card reveal and the money
                // changes below are all skipped.
                if(isInGameHistroy)
                    return;
                PushMsgToSendQueue(new GameBubbleModel((int)seat, string.Format("亮{0}墩", playerInfo.DunCount)));
                // The Dun cards are shown by moving them from hand to the out area; a later move
                // at the end returns them to the hand.
                CardMove[] cardMoves = new[]
                {
                    new CardMove(CardAreaType.Hand, (int)seat, playerInfo.DunCards, CardAction.Null, CardAreaType.Out, (int)seat)
                };
                PushMsgToSendQueue(new CardCmds(cardMoves, isInGameHistroy, (co, ca) =>
                {
                    if (PokerAudioManager<WELBENOAudioManager>.Instance != null)
                    {
                        PokerAudioManager<WELBENOAudioManager>.Instance.playShowDun();
                    }
                }));

                // One change per listed seat, applied both to the player's in-game wuxing and to
                // the animated view. For example, seatIndex [2,0] with moneyChange [20,-20] moves
                // 20 from seat 0 to seat 2.
                var changes = new MoneyChangeModel.Change[msg.seatIndex.Length];
                for (var i = 0; i < changes.Length; i++)
                {
                    RoomData.getPlayerInfoBySeatIdx(msg.seatIndex[i]).ChangeWuxingInGame(msg.moneyChange[i]);
                    changes[i] = new MoneyChangeModel.Change
                    {
                        index = (int)RoomData.SeatIndexToSeatType(msg.seatIndex[i]),
                        delta = msg.moneyChange[i],
                    };
                }
                PushMsgToSendQueue(new MoneyChangeModel(changes, () =>
                {
                    if (PokerAudioManager<WELBENOAudioManager>.Instance != null)
                    {
                        PokerAudioManager<WELBENOAudioManager>.Instance.playFlyHeart();
                    } 
                }));

                cardMoves = new[]
                {
                    new CardMove(CardAreaType.Out, (int)seat, playerInfo.DunCards, CardAction.Null, CardAreaType.Hand, (int)seat)
                };

                PushMsgToSendQueue(new CardCmds(cardMoves, isInGameHistroy));

            }
        }

        public void didReceiveFinalMoney(FinalMoney msg, long ticks)
        {
            // Ignored in history and replay, matching didReceiveGameStarted, which only freezes
            // money in live play.
            if (isInGameHistroy || AppController.Instance.IsReplay)
            {
                return;
            }
            
            RoomData.isFreezingMoneyChange = false;
            PushToView(new FreezeSelfMoneyView.Model
            {
                freeze = false,
            });

            // Each listed seat gets an absolute wuxing from the message, and its Playing model is
            // pushed straight to the view rather than queued.
            for (var i = 0; i < msg.seatIndexes.Length; i++)
            {
                var seatIndex = msg.seatIndexes[i];
                RoomData.getPlayerInfoBySeatIdx(seatIndex).SetWuxingInGame(msg.GetMoneyBySeatIndex(seatIndex));
                PushToView(RoomData.GetPlayerModel(seatIndex, PlayerModel.Status.Playing));
            }

        }

        #endregion BySeatIndex

        #region Play
        public void didReceiveDaPaiSelect(DaPaiSelect msg, long receiveTimeTicks)
        {
            // The selector opens only on the controlling client in live, non-delegate play.
            // OutCardSelectHook still runs for every client and seat.
            if (msg.controlSeatIndex == RoomData.m_SeatIdx && !isInDelegate && !isInGameHistroy)
            {
                // The hand used is that of msg.seatIndex, which is the top friend's hand when the
                // local player controls it, not necessarily the local hand.
                var handCard = getPlayerInfoBySeatIdx(msg.seatIndex).remainCards;
                
                var advisor = CardsMatch.GetAdvisor(handCard, msg.ValidCards, msg.isRoundLeader);
                var advisorOfCancel = CardsMatch.GetUnPickAdvisor(handCard, msg.ValidCards, msg.isRoundLeader);
                var validator = CardsMatch.GetValidator(msg.ValidCards);

                // IsSelf false means the selection happens in the friend's hand, view area index
                // 2; otherwise it is the local hand, index 0.
                var index = msg.IsSelf ? 0 : 2;

                PushMsgToSendQueue(new CardAreaSelectorModel
                {
                    cardArea = CardAreaType.Hand,
                    cardAreaIndex = index,
                    action = CardAction.Null,
                    canSelect = true,
                    showCancel = !msg.isRoundLeader,
                    showConfirm = msg.ValidCards != null,
                    advisor = advisor,
                    advisorOfCancel = advisorOfCancel,
                    validator = validator,
                    selector = cards =>
                    {
                        // A null selection is a pass and is sent as NullPai; otherwise the chosen
                        // cards go out as DaPai. Both requests echo the control seat, the acting
                        // seat and msg.key.
                        if (cards == null)
                        {
                            PushMsgToSendQueue(
                                new Comm.Req.NullPai(m_CommDataBase.m_RoomName, msg.controlSeatIndex, msg.seatIndex, msg.key));
                        }
                        else
                        {
                            PushMsgToSendQueue(new Comm.Req.DaPai(m_CommDataBase.m_RoomName, msg.controlSeatIndex, msg.seatIndex, msg.key, cards));

                        }

                        UserReqOutCardHook();

                    }
                });

                // When acting for the friend, the flag is raised first, then the friend's hand is
                // laid out for control and the player view is hidden.
                if (!msg.IsSelf)
                {
                    SetIsControlFriend(true);
                    PushMsgToSendQueue(new LayoutChangerModel
                    {
                        areaType = CardAreaType.Hand,
                        areaIndex = index,
                        layout = LayoutType.HandShowControl,
                        showAnim = false,
                    });
                    PushMsgToSendQueue(new PlayerViewTogglerModel
                    {
                        index = index,
                        viewType = ViewType.Hidden,
                        showAnim = !isInGameHistroy
                    });

                }
            }

            OutCardSelectHook(msg.seatIndex, false);
        }

        /// <summary>
        /// While the friend's hand is controlled the urge trash-talk view is closed; clearing the
        /// flag re-initialises it.
        /// </summary>
        void SetIsControlFriend(bool canControllerFriend)
        {
            isControlFriend = canControllerFriend;
            if (canControllerFriend)
            {
                CloseUrgePlayerTrashTalkView();
            }
            else
            {
                InitUrgePlayerTrashTalkView();
            }
        }

        public void didReceiveDaPai(Comm.Resp.DaPai msg, long receiveTimeTicks)
        {
            var viewSeat = RoomData.SeatIndexToSeatType(msg.seatIndex);
            // The hook is told whether this play came from the top seat while the local player was
            // controlling it.
            OutCardHook(msg.seatIndex, viewSeat == TSeatType.stTop && isControlFriend);
            var playerInfo = RoomData.getPlayerInfoBySeatIdx(msg.seatIndex);
            if (playerInfo != null)
            {
                // Played cards leave the hand and are recorded as out cards under the next round
                // number, LastRound + 1.
                playerInfo.delCards(msg.cards);
                int lastRound = playerInfo.LastRound;
                playerInfo.addOutCards(lastRound + 1, msg.cards);
            }
            // Selectors and friend-control state are restored before the card animation is queued.
            OutCardFinish(viewSeat, false);
            // The seat's previous out cards are discarded first, then the new cards move from hand
            // to out. The last argument is 5 when more than three cards are played or the type is
            // ucYYYZ, else 1; for example 4 cards give 5 and 2 ordinary cards give 1.
            CardMove[] cardMoves = new CardMove[2];
            cardMoves[0] = new CardMove(CardAreaType.Out, (int)viewSeat, null, CardAction.DisCard, CardAreaType.Discard, 0);
            cardMoves[1] = new CardMove(CardAreaType.Hand, (int)viewSeat, msg.cards, CardAction.Out, CardAreaType.Out, (int)viewSeat, msg.cards.Length > 3 || msg.uCardType == TSITUANUCardNo.ucYYYZ ? 5 : 1);
            PushMsgToSendQueue(new CardCmds(cardMoves, isInGameHistroy));
            if(!isInGameHistroy)
            {
                var count = msg.cards.Length;
                PushMsgToSendQueue(new DelayTimeModel(0f, () =>
                {
                    if (PokerAudioManager<WELBENOAudioManager>.Instance != null)
                    {
                        PokerAudioManager<WELBENOAudioManager>.Instance.PlayOutCards((TSeatType)viewSeat, msg.cards);
                    }
                }));
            }

            // Point cards in the played set flash once in the seat's out area.
            TCardNo[] points = CardsMatch.GetPointCards(msg.cards);
            if (points.Length>0)
            {
                PushMsgToSendQueue(new CardColorChangerModel
                {
                    type = CardAreaType.Out,
                    index = (int)viewSeat,
                    color = CardColor.Highlight,
                    targets = points,
                    flashTimes = 1
                });
            }
        }

        /// <summary>
        /// Only the bottom and top seats affect local selectors. After the top seat acts, its hand
        /// (index 2) becomes unselectable; the local hand is re-enabled either way, and a pass also
        /// unpicks raised cards.
        /// </summary>
        private void OutCardFinish(TSeatType seat, bool isPass)
        {

            if (seat == TSeatType.stBottom || seat == TSeatType.stTop)
            {
                if (seat == TSeatType.stTop)
                {
                    PushMsgToSendQueue(new CardAreaSelectorModel
                    {
                        cardArea = CardAreaType.Hand,
                        cardAreaIndex = 2,
                        canSelect = false,
                        unPickCardsWhenUnSelectable = isPass,
                        banInteract = isInDelegate,
                    });
                } 
                PushMsgToSendQueue(new CardAreaSelectorModel
                {
                    cardArea = CardAreaType.Hand,
                    cardAreaIndex = 0,
                    canSelect = true,
                    unPickCardsWhenUnSelectable = isPass,
                    banInteract = isInDelegate,
                });

                // If the local player was playing the friend's hand, the friend's normal layout
                // and view are restored and control ends, so the next DaPaiSelect starts from a
                // clean state.
                if (isControlFriend && seat == TSeatType.stTop)
                {
                    PushMsgToSendQueue(new LayoutChangerModel
                    {
                        areaType = CardAreaType.Hand,
                        areaIndex = 2,
                        layout = LayoutType.HandShow,
                        showAnim = false,
                    });
                    PushMsgToSendQueue(new PlayerViewTogglerModel
                    {
                        index = 2,
                        viewType = ViewType.FullyVisible,
                        showAnim = !isInGameHistroy
                    });
                    SetIsControlFriend(false);
                }
            }
        }

        public void didReceiveNullPai(Comm.Resp.NullPai msg, long ticks)
        {
            var viewSeat = RoomData.SeatIndexToSeatType(msg.seatIndex);
            // Same control check as didReceiveDaPai, so the hook can tell a controlled friend's
            // pass from an ordinary one.
            PassCardHook(msg.seatIndex, viewSeat == TSeatType.stTop && isControlFriend);
            OutCardFinish(viewSeat, true);

            if (!isInGameHistroy)
            {
                PushMsgToSendQueue(new GameBubbleModel((int)viewSeat, "不要"));
            } 
            // Passing clears the seat's previous out cards; the pass sound plays in the callback,
            // and only in live play.
            var cardMoves = new[]
            {
                new CardMove(CardAreaType.Out, (int) viewSeat, null, CardAction.DisCard, CardAreaType.Discard,
                    0)
            };
            PushMsgToSendQueue(new CardCmds(cardMoves, isInGameHistroy, (i, c) =>
            {
                if (PokerAudioManager<WELBENOAudioManager>.Instance != null && !isInGameHistroy)
                {
                    PokerAudioManager<WELBENOAudioManager>.Instance.PlayPass(viewSeat);
                }
            }));
        }

        #endregion Play
        #region Achievement

        public void didReceivePaiFen(PaiFen msg, long ticks)
        {
            // The table score is set from the message; didReceiveDaPaiResult later zeroes it when
            // the round's out cards are discarded.
            PushMsgToSendQueue(new ScoreInTableModel(msg.score));
        }

        public void didReceiveAchievement(Achievement msg, long ticks)
        {
            var playerInfo = RoomData.getPlayerInfoBySeatIdx(msg.seatIndex);
            // The score only ever rises: with a stored 20, a message carrying 15 is ignored, while
            // one carrying 25 updates the seat and plays the point sound in live play.
            if (playerInfo != null && playerInfo.Score < msg.score)
            {
                playerInfo.Score = msg.score;
                var seatType = RoomData.SeatIndexToSeatType(msg.seatIndex);

                PushMsgToSendQueue(new PlayerScoreModel((int)seatType, msg.score));
                if (PokerAudioManager<WELBENOAudioManager>.Instance != null && !isInGameHistroy)
                {
                    PushMsgToSendQueue(new DelayTimeModel(0, ()=>
                    {
                        PokerAudioManager<WELBENOAudioManager>.Instance.playGetPoint();
                    }));
                }

            }
        }

        #endregion Achievement
        #region RoundResult

        public void didReceiveDaPaiResult(DaPaiResult msg, long ticks)
        {
            // The round winner is reported only in live play. The out areas of all seats are
            // cleared and the table score reset in both modes.
            if (!isInGameHistroy)
            {
                PushMsgToSendQueue(new GameDataModel
                {
                    roundWinnerSeat = RoomData.SeatIndexToSeatType(msg.winnerSeatIndex)
                });
            }
            
            PushMsgToSendQueue(CardCmdsExt.BuildDiscardOutCards(RoomData.PlayerCount, isInGameHistroy));

            PushMsgToSendQueue(new ScoreInTableModel(0));
        }

        public void didReceiveCardCountHint(CardCountHint msg, long ticks)
        {
            var seat = RoomData.SeatIndexToSeatType(msg.seatIndex);
            
            if (!isInGameHistroy)
            {
                // The bubble shows the remaining count when cards are left, and a different text
                // when the hand is empty.
                PushMsgToSendQueue(new GameBubbleModel((int)seat, msg.lastCardCount > 0 ? $"报牌{msg.lastCardCount}张" : "出完啦"));
            }

            // When a seat runs out, its flag shows youLevel + 1 while RoomData stores the raw
            // youLevel by seat index. For example youLevel 0 shows flag 1, keeping flag 0 as
            // "none".
            if (msg.lastCardCount == 0)
            {
                PushMsgToSendQueue(new YouFlag((int)seat, msg.youLevel + 1));
                RoomData.youLevel[msg.seatIndex] = msg.youLevel;
                PushMsgToSendQueue(new PlayerViewTogglerModel
                {
                    index = (int)seat,
                    viewType = ViewType.FullyVisible,
                    showAnim = !isInGameHistroy
                });
            }

            // Other seats' hands become visible only if they have not already been shown by
            // HandPai, and only while cards remain. The top seat is skipped when the local player
            // has LiangPai set.
            var hasShowHand = RoomData.getPlayerInfoBySeatIdx(msg.seatIndex).HasShowHand;
            if (seat != TSeatType.stBottom && !hasShowHand)
            {
                if(seat != TSeatType.stTop || !RoomData.self.IsLiangPai)
                {
                    if(msg.lastCardCount > 0)
                        PushMsgToSendQueue(new LayoutChangerModel
                        {
                            areaType = CardAreaType.Hand,
                            areaIndex = (int)seat,
                            layout = LayoutType.OtherHandVisible,
                            showAnim = false,
                        });
                }
            }

            // The announcement and the count are voiced half a second apart, using a coroutine on
            // AppController.
            if(msg.lastCardCount > 0 && PokerAudioManager<WELBENOAudioManager>.Instance != null && !isInGameHistroy)
            {
                PushMsgToSendQueue(new DelayTimeModel(0f, () => {
                    PokerAudioManager<WELBENOAudioManager>.Instance.PlayBaoPai(seat);
                    AppController.Instance.StartCoroutine(CoroutineAnimCreator.DelayAction(0.5f, () =>
                    {
                        PokerAudioManager<WELBENOAudioManager>.Instance.PlayBaoPaiCount(seat, msg.lastCardCount);
                    }));
                }));
            }

        }

        #endregion RoundResult
        #region NextRound
        public void didReceiveHandPai(HandPai msg, long ticks)
        {
            // 优化亮牌动画执行后 自己的手牌重复执行动画的问题
            if (msg.seatIndex == RoomData.m_SeatIdx && msg.showCard){
                return;
            }
            // Only other seats' hands are replaced by the message's cards; the local hand keeps
            // its own tracked cards.
            var playerInfo = RoomData.getPlayerInfoBySeatIdx(msg.seatIndex);
            if (playerInfo != null && msg.seatIndex != RoomData.m_SeatIdx)
            {
                playerInfo.clearCards();
                if (msg.cards != null)
                {
                    playerInfo.addCards(msg.cards);
                }
            }
            var seat = RoomData.SeatIndexToSeatType(msg.seatIndex);
            var layoutChangerModel = new LayoutChangerModel
            {
                areaType = CardAreaType.Hand,
                areaIndex = (int)seat,
                layout = LayoutType.HandShow,
                showAnim = false,
            };
            // The same card command is either wrapped in the show-hand animation model or pushed
            // directly with the layout change.
            var cardCmds = new CardCmds(CardAreaType.Hand, (int)seat, msg.cards, CardAction.Deal, CardAreaType.Hand, (int)seat, true);
            // HasShowHand is set on the first show, so only the first HandPai with showCard plays
            // the show animation for that seat; later ones take the plain path.
            if (msg.showCard && playerInfo.HasShowHand==false)
            {
                playerInfo.HasShowHand = true;
                // 亮牌
                var model = new ShowHandCardView.Model {
                    cardCmds = cardCmds,
                    layoutChangerModel = layoutChangerModel,
                    seat = seat,
                    sex = playerInfo.AvatarSex,
                    isHistory = RoomData.m_IsInGameHistroy,
                    onShow = () =>
                    {
                        PokerAudioManager<WELBENOAudioManager>.Instance.PlayLiangPai();
                    }
                };
                PushMsgToSendQueue(model);                         
            }
            else
            {
                PushMsgToSendQueue(layoutChangerModel);
                PushMsgToSendQueue(cardCmds);
            }
        }

        public void didReceiveBasePai(BasePai msg, long ticks)
        {
            // The score background is hidden before the base cards are revealed.
            PushMsgToSendQueue(new TableScoreBgFlag { show = false });
            var cardMoves = new CardMove[]
            {
                new CardMove(CardAreaType.Base, 0, msg.cards, CardAction.Null, CardAreaType.Base, 0)
            };
            // The base cards replace the placeholders in the Base area and are laid out face up
            // with animation.
            PushMsgToSendQueue(new CardCmds(cardMoves, true));
            PushMsgToSendQueue(
                new LayoutChangerModel
                {
                    areaType = CardAreaType.Base,
                    areaIndex = 0,
                    layout = LayoutType.BaseShow,
                    showAnim = true
                });
            // Point cards flash five times over about two seconds; without point cards, a plain
            // two-second delay keeps the same pause before the base is discarded.
            var points = CardsMatch.GetPointCards(msg.cards);
            if (points.Length>0)
            {
                PushMsgToSendQueue(new CardColorChangerModel
                {
                    type = CardAreaType.Base,
                    index = 0,
                    color = CardColor.Highlight,
                    targets = points,
                    flashTimes = 5,
                    flashDuration = 0.4f,
                    animTimeTaken = 2f
                });
            }
            else
            {
                PushMsgToSendQueue(new DelayTimeModel(2f, null));
            }
            cardMoves = new[]
            {
                new CardMove(CardAreaType.Base, 0, msg.cards, CardAction.Null, CardAreaType.Discard, 0)
            };
            PushMsgToSendQueue(new CardCmds(cardMoves, isInGameHistroy));
        }
        #endregion NextRound
        #region Balances

        public void didReceiveWinFan(WinFan msg, long ticks)
        {
            // Team scores come from per-seat scores grouped relative to the local seat. The result
            // also records the local seat type so it can answer per-seat win questions later.
            var scores = msg.scores;
            var teamScores = WELBENORoomData.GetTeamScore(scores, teamIDStartSeat);
            var winnerTeamId = WELBENORoomData.GetWinnerTeamID(teamScores);
            var teamScoreResult = new TeamScoreResult(scores, RoomData.teamIDs, teamScores, winnerTeamId, (int)RoomData.SeatIndexToSeatType(RoomData.m_SeatIdx));
            
            // Winner -1 marks a finished hand inside an unfinished game, and lastScores is kept so
            // the next game start can show these team scores.
            if (!msg.isBalance)
            {
                // 一盘结束，但是游戏还没结束
                teamScoreResult.winnerTeamId = -1;
                RoomData.lastScores = scores;
            }
            else if (msg.isShuangGuan)
            {
                // With isShuangGuan, the winning team is taken from the winner seat instead of
                // from the score comparison.
                teamScoreResult.winnerTeamId = WELBENORoomData.GetTeamID(msg.winnerSeatIndex, teamIDStartSeat);
                teamScoreResult.isShuangGuan = true;
            }

            // The board is shown in live play; in history or replay, only when the game is being
            // balanced.
            if (!(RoomData.m_IsInGameHistroy || AppController.Instance.IsReplay) || msg.isBalance)
            {
                PushToView(new TeamScoreResult3DView.TeamScoreResultViewModel
                {
                    isShow = true,
                    teamScoreResult = teamScoreResult,
                    showScoreBoardAction = () =>
                    {
                        PokerAudioManager<WELBENOAudioManager>.Instance.playnResultBoard();
                    }
                });
            }

            // Stored for didReceiveWinNone, didReceiveWinNoneMoney and all balance builders, which
            // read it without checking for null.
            RoomData.teamResult = teamScoreResult;

            PushMsgToSendQueue(new GameQASelectModel());

            // Dun, LiangPai and You flags are cleared here; the per-seat score display is left as
            // is.
            ClearPlayerFlag();
        }

        public void didReceiveWinNone(WinNone msg, long ticks)
        {
            // Requires a prior WinFan, since it edits the stored team result in place.
            RoomData.teamResult.winnerTeamId = -1;
        }

        public void didReceiveWinNoneMoney(WinNoneMoney msg, long ticks)
        {
            // The same tax is subtracted from every seat's in-game wuxing. The tax model and the
            // stored team result are then queued before the table is cleared.
            for (var seatIdx = 0; seatIdx < RoomData.PlayerCount; seatIdx++)
            {
                var r = RoomData.getPlayerInfoBySeatIdx(seatIdx);
                r.ChangeWuxingInGame(-msg.tax);
            }
            
            PushMsgToSendQueue(new TaxCostModel(msg.tax));
            PushMsgToSendQueue(RoomData.teamResult);

            ResetDesktop();
            if (!AppController.Instance.IsReplay)
            {
                // Analytics for the tax is skipped in replay.
                GAImportRoom.GameTax(m_CommDataBase.serverInfo.safeId, msg.tax);
            }
        }

        public override void didReceiveGameTax(TGameTaxMsg msg, long receiveTimeTicks)
        {
            base.didReceiveGameTax(msg, receiveTimeTicks);
            // Kept for BuildBalance2Model, which reads taxCost.number for the second balance
            // screen.
            RoomData.taxCost = new TaxCostModel(msg.Tax);
        }

        public override void didReceiveGameBalance(TGameBalanceMsg msg, long receiveTimeTicks)
        {
            // Order matters: the simple model reads teamResult before the views reset, and
            // ShowBalances runs last once delegate state and the countdown are cleared.
            SaveBalanceSimpleModel();

            InitUrgePlayerTrashTalkView();
            RecordGameTime();
            ResetCountdown();
            RoomData.ResetDelegatePlaying();
            UpdateDelegatePlaying(false);
            ShowBalances();
           
        }


        void SaveBalanceSimpleModel()
        {
            var selfInfo = RoomData.getPlayerInfoBySeatIdx(selfSeatIdx);
            var seat = RoomData.SeatIndexToSeatType(selfSeatIdx);
            // The simple model keeps only the local player's won chips and whether the local
            // seat's team won.
            m_CommDataBase.m_BalanceSimpleModel = new BalanceSimpleModel
            {
                unitName = string.Empty,
                multiple = null,
                moneyChange = selfInfo.m_WonChip,
                isWinner = RoomData.teamResult.IsPlayerWin(seat)
            };
        }

        /// <summary>
        /// Only called by ShowBalances when the local team won, so isWinner and isBigWin are fixed
        /// to true.
        /// </summary>
        private BalanceFirstModel GetBalanceFirstModel()
        {
            var playerBalance = new WELBENOPlayerBalanceFirst
            {
                isWinner = true,
                isBigWin = true,
                playerModel = m_CommDataBase.GetPlayerModel(selfSeatIdx, PlayerModel.Status.Joined),
                cards = selfInitialHandCard,
                youLevel = RoomData.youLevel[selfSeatIdx],
                isShuangGuan = RoomData.teamResult.isShuangGuan,
                teamScore = RoomData.teamResult.getTeamScores(RoomData.SeatIndexToSeatType(selfSeatIdx)),
            };
            // The player model starts from the pre-change money (oldMoney), so the screen can
            // animate to the new value.
            playerBalance.playerModel.forceWuxing = m_CommDataBase.getPlayerInfoBySeatIdx(selfSeatIdx).MakeInfoChangesModel(m_CommDataBase.SeatIndexToSeatType(selfSeatIdx)).oldMoney;
            var playerInfoModel = GetPlayerInfoModel(selfSeatIdx);

            var balanceFirstModel = new BalanceFirstModel
            {
                isShow = true, playerInfos = new[] { playerInfoModel }, balanceInfos = new PlayerBalance[] { playerBalance }
            };

            return balanceFirstModel;
        }

        private Components.PlayerInfo.PlayerInfoModel GetPlayerInfoModel(int seatIndex)
        {
            var seat = RoomData.SeatIndexToSeatType(seatIndex);
            var playerInfoModel = new Components.PlayerInfo.PlayerInfoModel
            {
                seat = seat,
                info = RoomData.getPlayerInfoBySeatIdx(seatIndex).MakeInfoViewModel(),
                changes = RoomData.getPlayerInfoBySeatIdx(seatIndex).MakeInfoChangesModel(seat)
            };

            return playerInfoModel;
        }
        private GameOverType GetGameOverType()
        {
            if (RoomData.teamResult.hasWinner)
            {
                if (RoomData.teamResult.isShuangGuan)
                {
                    return GameOverType.ShuangGuanWin;
                }
                return GameOverType.NormalWin;
            }
            else
            {
                return GameOverType.Tie;
            }
        }

        /// <summary>
        /// Builds one second-balance entry per seat in seat-index order, tagged with the raw You
        /// level (-1 if the seat never finished) and the team id from the stored result.
        /// </summary>
        protected override List<PlayerBalanceSecondModel> getPlayerBalanceSecondModels()
        {
            var resultList = new List<PlayerBalanceSecondModel>();
            for (int i=0; i < RoomData.PlayerCount; ++i)
            {
                var seat = RoomData.SeatIndexToSeatType(i);
                var playerInfo = RoomData.getPlayerInfoBySeatIdx(i);
                var oneTeamModel = new PlayerBalanceSecondModel
                {
                    seat = seat,
                    playerModelBeforeBalance = m_CommDataBase.GetPlayerModel(i, PlayerModel.Status.Joined),
                    playerInfoChangesModel = playerInfo.MakeInfoChangesModel(seat),
                    isWon = RoomData.teamResult.IsPlayerWin(seat),
                    isBigWin = false
                };
                // youLevel
                int youLevel = RoomData.youLevel[i];
                oneTeamModel.playerFlagDatas.Add(new PlayerFlagData(PlayerFlag.You, youLevel));
                // teamId
                int teamId = RoomData.teamResult.GetTeamId(seat);
                oneTeamModel.playerFlagDatas.Add(new PlayerFlagData(PlayerFlag.Team, teamId)); 
                if (oneTeamModel.playerModelBeforeBalance.info != null)
                {
                    // Pre-balance money is the current wuxing minus this game's change; for
                    // example 500 with a change of +50 shows 450 before the animation.
                    oneTeamModel.playerModelBeforeBalance.forceWuxing = oneTeamModel.playerModelBeforeBalance.info.UserInfo.wuxing - oneTeamModel.playerInfoChangesModel.moneyChange;
                }

                resultList.Add(oneTeamModel);
            }

            return resultList;
        }

        // 从第二结算页面点进入下一局
        protected override void NextGameInBalance()
        {
            BalanceFinish(false, true);
        }

        protected override Components.PerspectiveBalance.BalanceSecondModel BuildBalance2Model(ShareGameResultController shareCtrler, bool isFriendGame = false, System.Action<string> onEnd = null)
        {
            var models = getPlayerBalanceSecondModels();
            // The local entry is found by seat.isSelf; it is null only if no entry is marked self,
            // in which case no win/lose sound plays.
            var selfSeat = models?.FirstOrDefault(p => p.seat.isSelf);
            var balance2 = new Components.PerspectiveBalance.BalanceSecondModel
            {
                isShow = true,
                seatModel = TableUtils.OldGameSeatModel,
                playerBalanceSecondModels = models,
                tax = RoomData.taxCost.number,
                onContinueGame = () => { BalanceFinish(false, false); },
                nextGameModel = m_CommDataBase.GetNextGameModel(!AppController.Instance.IsReplay && (!RoomData.isFriendGame || LastFriendGame()),
                        nextGame => BalanceFinish(false, nextGame), false),
                onReturn = () => BalanceFinish(true, false),
                onCanSkip = () =>
                {
                    // When skipping is allowed, a topic is published whose callback hides this
                    // screen, shows the simple balance and finishes as a normal continue.
                    Components.App.Topics.Publish(new CanSkipBalanceSecondTopic
                    {
                        OnBalanceFinish = () =>
                        {
                            PushToView(new Components.PerspectiveBalance.BalanceSecondModel { isShow = false });
                            ShowSimpleBalance?.Invoke();
                            BalanceFinish(false, false);
                        }
                    });
                },
                onShow = () =>
                {
                    if(selfSeat != null)
                    {
                        Components.App.AudioManager.PlayOneShot(selfSeat.isWon ? AudioTag.SoundEffectWin : AudioTag.SoundEffectLose, AudioSourceType.Sound);
                    }
                }
            };

            return balance2;
        }

        private void ShowBalances()
        {
            // The share controller is given the queue first so share messages go through it.
            shareCtrler.Init(PushMsgToSendQueue);
            var balance2 = BuildBalance2Model(shareCtrler);
            // A winning local team sees the first balance screen; the second screen is queued only
            // after the share wait completes. A losing team goes straight to the second screen.
            if (RoomData.teamResult.isSelfWin)
            {
                shareCtrler.CanShare = true;

                var balanceFirstModel = GetBalanceFirstModel();
                balanceFirstModel.onShow = OnShowBalance1;
                balanceFirstModel.finishCallback = shareCtrler.WrapWaitShareDone(() =>
                {
                    PushMsgToSendQueue(new BalanceFirstModel { isShow = false });
                    PushMsgToSendQueue(new GameIntroModel(GameIntroModel.State.Balance, false));
                    PushMsgToSendQueue(balance2);
                    OnShowBalance2();
                });
                PushMsgToSendQueue(balanceFirstModel);

                GAImportRoom.ShowBalanceFirst();
            }
            else
            {
                shareCtrler.CanShare = false;
                PushMsgToSendQueue(new GameIntroModel(GameIntroModel.State.Balance, false));
                PushMsgToSendQueue(balance2);
                OnShowBalance2();
            }
            // The delegate controls are hidden for the balance, mirroring didReceiveGameStarted,
            // which shows them.
            PushToView(new DelegateShowHideGroupView.Model
            {
                isShow = false
            });


        }
        
        /// <summary>
        /// The second screen is always hidden and the table reset first. Then the player either
        /// returns home, starts the next game directly, or runs OnBalanceFinish as a background
        /// click.
        /// </summary>
        private void BalanceFinish(bool exitToHome, bool autoNextGame)
        {
            PushMsgToSendQueue(new Components.PerspectiveBalance.BalanceSecondModel { isShow = false });
            ResetGameView();
            if (exitToHome)
            {
                ReturnToHome();
                GAImportRoom.ExitFromBalance();
            }
            else if(autoNextGame)
            {
                StartNextGame();

                GAImportRoom.NextGameInBalance();
            }
            else
            {
                OnBalanceFinish();
                GAImportRoom.NextGameByClickBG();
            }
        }
        void AfterBalance()
        {

            ResetGameView();
            OnBalanceFinish?.Invoke();
        }
        #endregion Balances
        #region ResetGame

        /// <summary>
        /// Clears cards and layouts through ResetDesktop, then every per-seat display. The loop
        /// here uses the seat index i directly as the view index.
        /// </summary>
        protected override void ResetGameView()
        {
            ResetDesktop();
            PushToView(new LastGameScoreModel(null, true));
            PushToView(new ScoreInTableModel(0));
            PushToView(new LiangPaiModel { isReset = true });
            PushToView(new TableScoreBgFlag { show = false });
            for (var i = 0; i < RoomData.PlayerCount; i++)
            {
                PushToView(new DunFlag(i, false));
                PushToView(new LiangPaiFlag(i, false));
                PushToView(new YouFlag(i, 0));
                PushToView(new PlayerScoreModel(i, 0));
            }
            PushToView(new CardCmds { reset = true });
        }

        private void ResetDesktop()
        {
            // Each seat's remaining cards are discarded and its player info cleared and reset. The
            // queued move therefore carries the cards read before clearing.
            var cardMove = new CardMove[RoomData.PlayerCount];

            for (var i = 0; i < RoomData.PlayerCount; i++)
            {
                var r = RoomData.getPlayerInfoBySeatIdx(i);
                cardMove[i] = new CardMove(CardAreaType.Hand, (int)RoomData.SeatIndexToSeatType(i), r.remainCards, CardAction.DisCard, CardAreaType.Discard, 0);
                r.Clear();
                r.Reset();
            }
            PushMsgToSendQueue( new CardCmds(cardMove, true));
            // Base and local hand (area 0) get default layouts; areas 1 up to PlayerCount - 1 get
            // the other-hand layout and full visibility, undoing friend control and LiangPai
            // visibility.
            PushMsgToSendQueue(new LayoutChangerModel { layout = LayoutType.BaseDefault, showAnim = false, areaType = CardAreaType.Base, areaIndex = 0 });
            PushMsgToSendQueue(new LayoutChangerModel { layout = LayoutType.SelfHandDefault, showAnim = false, areaType = CardAreaType.Hand, areaIndex = 0 });
            for (int i = 1; i < RoomData.PlayerCount; i++)
            {
                PushMsgToSendQueue(new LayoutChangerModel { layout = LayoutType.OtherHandDefault, showAnim = false, areaType = CardAreaType.Hand, areaIndex = i });
                PushMsgToSendQueue(new PlayerViewTogglerModel
                {
                    index = i,
                    viewType = ViewType.FullyVisible,
                    showAnim = false
                });
            }
            ResetYouLevel();
            PushToView(new TeamScoreResult3DView.TeamScoreResultViewModel { isShow = false });
        }

        private void ResetYouLevel()
        {
            // Guarded because youLevel is null until the first game start has run.
            if (RoomData.youLevel != null)
            {
                for (var i = 0; i < RoomData.youLevel.Length; i++)
                {
                    RoomData.youLevel[i] = -1;
                }
            }
        }

        private void ClearPlayerFlag()
        {
            for (var i = 0; i < RoomData.PlayerCount; i++)
            {
                var seatType = RoomData.SeatIndexToSeatType(i);
                PushMsgToSendQueue(new DunFlag((int)seatType, false));
                PushMsgToSendQueue(new LiangPaiFlag((int)seatType, false));
                PushMsgToSendQueue(new YouFlag((int)seatType, 0));
            } 
        }
        #endregion ResetGame
        #region LiangPai
        public void didReceiveLiangPaiQuestionSelect(Comm.Resp.LiangPaiQuestionSelect msg, long ticks)
        {
            // The menu is updated with the question from the message as a non-self action; this is
            // also the point where a still-frozen money display is released.
            UpdateLiangPaiMenu(msg.question, false, msg.actionTimeMs);

            if (RoomData.isFreezingMoneyChange)
            {
                RoomData.isFreezingMoneyChange = false;
                PushToView(new FreezeSelfMoneyView.Model
                {
                    freeze = false,
                });
            }
        }

        public void didReceiveLiangPaiQuestion(LiangPaiQuestion msg, long ticks)
        {
            var seat = RoomData.SeatIndexToSeatType(msg.seatIndex);
            // The bubble text is looked up by the question type's numeric value in
            // Comm.Strings.showHandCardTypeStr.
            PushMsgToSendQueue(new GameBubbleModel((int)seat, Comm.Strings.showHandCardTypeStr[(int)msg.type]));
            if (PokerAudioManager<WELBENOAudioManager>.Instance != null)
            {
                PushMsgToSendQueue(new DelayTimeModel(0, () =>
                {
                    PokerAudioManager<WELBENOAudioManager>.Instance.PlayLiangPai(seat, msg.type);
                }));
            }
        }

        public void didReceiveLiangPaiSelect(Comm.Resp.LiangPaiSelect msg, long ticks)
        {
            // Only the seat asked to accept sees the choice menu.
            if (msg.acceptSeatIndex != RoomData.m_SeatIdx)
            {
                return;
            }
            UpdateLiangPaiMenu(ShowHandCardType.waitingChoose, true, msg.actionTimeMs);
        }

        private void UpdateLiangPaiMenu(ShowHandCardType stage, bool isSelfAction, float actionTimeMs)
        {
            var model = new LiangPaiModel
            {
                Stage = stage,
                isSelfAction = isSelfAction,
                actionTimeMs = actionTimeMs,
                callback = LiangPaiCallback
            };
            PushMsgToSendQueue(model);
        }

        /// <summary>
        /// The menu callback maps the stage to a request. request sends a question, waitingChoose
        /// sends the showSelf choice, and waitingResp/accept send accept or cancel by isConfirm;
        /// other stages send nothing.
        /// </summary>
        private void LiangPaiCallback(ShowHandCardType stage, bool isConfirm)
        {
            if (stage == ShowHandCardType.request)
            {
                PushMsgToSendQueue(
                    new Comm.Req.LiangPaiQuestionSelect
                    {
                        roomId = m_CommDataBase.m_RoomName,
                        seatIndex = m_CommDataBase.m_SeatIdx,
                        type = ShowHandCardType.request,
                    });
            }
            else if (stage == ShowHandCardType.waitingChoose)
            {
                PushMsgToSendQueue(
                    new Comm.Req.LiangPaiSelect
                    {
                        roomId = m_CommDataBase.m_RoomName,
                        seatIndex = m_CommDataBase.m_SeatIdx,
                        showSelf = isConfirm
                    });
            }
            else if (stage == ShowHandCardType.waitingResp || stage == ShowHandCardType.accept)
            {
                PushMsgToSendQueue(
                    new Comm.Req.LiangPaiQuestionSelect
                    {
                        roomId = m_CommDataBase.m_RoomName,
                        seatIndex = m_CommDataBase.m_SeatIdx,
                        type = isConfirm ? ShowHandCardType.accept : ShowHandCardType.cancel
                    });
            }
        }

        public void didReceiveLiangPai(LiangPai msg, long ticks)
        {
            var seat = RoomData.SeatIndexToSeatType(msg.seatIndex);
            PushMsgToSendQueue(new LiangPaiFlag { index = (int)seat, yes = true });
            var playerInfo = RoomData.getPlayerInfoBySeatIdx(msg.seatIndex);
            if (playerInfo != null)
            {
                // IsLiangPai on the local player is what didReceiveCardCountHint checks before
                // exposing the top seat's hand.
                playerInfo.IsLiangPai = true;
            }

            PushMsgToSendQueue(new GameBubbleModel((int)seat, "亮牌"));
            // Other seats become partly visible; the local seat's view is unchanged.
            if (seat != TSeatType.stBottom)
            {
                PushMsgToSendQueue(new PlayerViewTogglerModel
                {
                    index = (int)seat,
                    viewType = ViewType.PartlyVisible,
                    showAnim = !isInGameHistroy
                });
            }

            if (PokerAudioManager<WELBENOAudioManager>.Instance != null)
            {
                PushMsgToSendQueue(new DelayTimeModel(0, () =>
                {
                    PokerAudioManager<WELBENOAudioManager>.Instance.PlayLiangPai(seat);
                }));
            }

        }
        #endregion LiangPai

        // ---------------------问答内容进这边-------
        #region QA

        void InitQASelect()
        {
            // Offers the fixed question and answer id lists. The chosen id is cast back to
            // PopQuestionType or PopAnswerType and sent with this room and seat.
            PushMsgToSendQueue(new GameQASelectModel(questions, answers, (isQuestion, id) =>
            {
                if (isQuestion)
                {
                    PushMsgToSendQueue(new Comm.Req.PopQuestionSelect()
                    {
                        roomId = RoomData.m_RoomName,
                        seatIndex = RoomData.m_SeatIdx,
                        type = (PopQuestionType)id
                    });
                }
                else
                {
                    PushMsgToSendQueue(new Comm.Req.PopAnswerSelect()
                    {
                        roomId = RoomData.m_RoomName,
                        seatIndex = RoomData.m_SeatIdx,
                        type = (PopAnswerType)id
                    });
                }
            }));
        }

        public void Receive(PopQuestion msg, long ticks)
        {
            PushQAModel(msg.seatIndex, (int)msg.type, true);
        }

        public void Receive(PopAnswer msg, long ticks)
        {
            PushQAModel(msg.seatIndex, (int)msg.type, false);
        }
        /// <summary>
        /// A QA bubble is banned when the seat has no cards left, or when its hand is unshown
        /// unless it is the top seat under local control. For example an unshown top seat while
        /// controlling gives false, and any seat with 0 cards gives true.
        /// </summary>
        private void PushQAModel(int seatIndex, int qaType, bool isQ)
        {
            var seatType = RoomData.SeatIndexToSeatType(seatIndex);
            var playerInfo = RoomData.getPlayerInfoBySeatIdx(seatIndex);
            int left = playerInfo.remainCardCount;
            bool isCombinedHand = seatType == TSeatType.stTop;
            bool banType = left < 1 || (!playerInfo.HasShowHand && (!isCombinedHand || !isControlFriend)); // 少于1张，自己和同时控制了队友都没亮牌
            PushMsgToSendQueue(new GameQAModel((int)seatType, qaType, isQ, banType));
        }

        /// <summary>
        /// No client action is taken for these select responses; the bubbles come from PopQuestion
        /// and PopAnswer.
        /// </summary>
        public void Receive(Comm.Resp.PopAnswerSelect msg, long ticks)
        {
        }

        public void Receive(Comm.Resp.PopQuestionSelect msg, long ticks)
        {
        }
        #endregion QA
        #endregion event
        /// <summary>
        /// The local seat index anchors team ids, so GetTeamID and GetTeamScore group seats
        /// relative to this client.
        /// </summary>
        private int teamIDStartSeat
        {
            get
            {
                return RoomData.m_SeatIdx;
            }
        }

        /// <summary>
        /// Filled from the local FaPai and read by GetBalanceFirstModel; it is not cleared between
        /// games, only replaced by the next deal.
        /// </summary>
        private List<TCardNo> selfInitialHandCard = new List<TCardNo>();

        /// <summary>
        /// Ids passed in this order to GameQASelectModel and returned unchanged through its
        /// callback.
        /// </summary>
        private static int[] questions = new int[] { 7, 6, 5, 4, 3, 9, 8, 2, 0, 1 };
        private static int[] answers = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
    }
}
