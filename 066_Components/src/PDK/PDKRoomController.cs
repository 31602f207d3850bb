/*
 * Runs the client side of a PDK card table. Each handler takes a server message, updates the
 * shared RoomData (hands, win info, seat flags and a friend-game score tally), then sends view
 * models out through PushToView or PushMsgToSendQueue, which is how cards, bubbles, sounds and
 * screens get shown. A game moves from dealing (started once every seat's cards have arrived)
 * through play requests and played cards to didReceiveGameBalance. There, GameOver reveals the
 * hands and pushes a GameOverModel whose callback either moves on or runs ShowBalance1 and then
 * ShowBalance2. Several handlers add to m_FinalGameScoreItems, so the order in which the server
 * sends completion, bomb-fan and update-fan messages decides the totals shown.
 */
using ChinesePokerAI;
using Components.User;
using GameBase;
using Nornerio.CoreData.StoredItem.Extends.GameAction;
using Nornerio.CoreData.User;
using PDK.View;
using PokerGames.BT.Script;
using PokerGames.Common.GameAssistant;
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.GameModel;
using Common.GameModel.Flag;
using Common.GameModel.View;
using Components.Card;
using Components.Card.Updater;
using Components.Cinematics;
using Components.GameAction;
using Components.PerspectiveBalance;
using Components.PlayerInfo;
using Components.UserStoreInfo;
using Nornerio.Bamboo.Utils;
using UnityEngine;
using PokerGames.Common;

namespace PDK
{
    /// <summary>
    /// Specializes PokerRoomController for PDKRoomData. The public handlers take a message plus a
    /// receive tick, and no handler here reads the tick except to pass it on to the base class.
    /// </summary>
    public class PDKRoomController : PokerRoomController<PDKRoomData>
    {
#region 回合
        /// <summary>
        /// Becomes true the first time the round counter is shown with its entry animation, so
        /// later deals only refresh the text. Nothing in this class clears it.
        /// </summary>
        private bool _isRoundApparent;

#endregion

#region 信号

        public void requireReconnectRoom(TRequestReconnectRoomMsg msg, long receiveTimeTicks)
        {
            // The message contents are ignored; the whole room reconnect is handed to the app
            // controller.
            AppController.Instance.ReconnectGameRoom();
        }

        public override void didReceiveGameStarted(TGameStartMsg msg, long receiveTimeTicks)
        {
            base.didReceiveGameStarted(msg, receiveTimeTicks);
            // Base start handling runs first, and only then is the urge view set up.
            InitUrgePlayerTrashTalkView();
        }

        public override void didReceiveUpdateAllPlayerCountdown(TUpdateAllPlayerCountdownMsg msg, long receiveTimeTicks)
        {
            base.didReceiveUpdateAllPlayerCountdown(msg, receiveTimeTicks);
            // The base countdown update runs first, then the urge send time is reset.
            ResetUrgeTrashTalkLastSendTime();
        }

        void UpdateRoomPlayers(Action<int, PlayerInfoModel> dataHandler = null, bool populateChanges = false)
        {
            // Forwards to the base overload with both leading flags false.
            UpdateRoomPlayers(false, false, dataHandler, populateChanges);
        }

        public void didReceiveGameCompletionInfo(TGameCompletionInfos infos, long receiveTimeTicks)
        {
            // Stored before the loop because the loop compares each entry's seat against it.
            RoomData.m_WinnerSeatIndex = infos.winnerIdx;

            // Totals cover the losing seats only. For example, losers with sumCardCount -5 and -3
            // give -8 here, which later becomes the winner's 8 through Math.Abs.
            var sumCardCount = 0;
            var cardCount = 0;
            // Stays -1 unless a losing entry is flagged isBaoPai. If several are flagged, the last
            // one in the list wins.
            var baoPaiIdx = -1;
            foreach (var winFanInfo in infos.winFanInfos)
            {
                var player = RoomData.getPlayerInfoBySeatIdx(winFanInfo.seatIndex);
                if (winFanInfo.seatIndex != RoomData.m_WinnerSeatIndex)
                {
                    sumCardCount += winFanInfo.sumCardCount;
                    cardCount += winFanInfo.cardCount;
                    if (winFanInfo.isBaoPai)
                    {
                        baoPaiIdx = winFanInfo.seatIndex;
                    }
                }
                // Every seat's entry is stored, including the winner's, before the overrides below
                // replace some of its counts.
                player.m_WinFanInfo = winFanInfo;
            }
            // A flagged losing seat takes the whole loss: it gets both totals, and every other
            // losing seat's sumCardCount is zeroed while their cardCount is kept. With the -5 and
            // -3 example and the second seat flagged, that seat shows -8 and the first shows 0.
            if (baoPaiIdx >= 0 && baoPaiIdx < TOnlineGameInfos.instance().minPlayerCount)
            {
                var player = RoomData.getPlayerInfoBySeatIdx(baoPaiIdx);
                player.m_WinFanInfo.sumCardCount = sumCardCount;
                player.m_WinFanInfo.cardCount = cardCount;
                for (var i = 0; i < TOnlineGameInfos.instance().minPlayerCount; i++)
                {
                    if (i != baoPaiIdx && i != infos.winnerIdx)
                    {
                        var p = RoomData.getPlayerInfoBySeatIdx(i);
                        // Seats without a player are skipped when zeroing.
                        if (p != null)
                        {
                            p.m_WinFanInfo.sumCardCount = 0;
                        }
                    }
                }
            }
            // The winner's counts are the absolute values of the losers' totals, so the winner
            // shows a positive count however the losers' signs come in.
            var winner = RoomData.getPlayerInfoBySeatIdx(infos.winnerIdx);
            winner.m_WinFanInfo.sumCardCount = Math.Abs(sumCardCount);
            winner.m_WinFanInfo.cardCount = Math.Abs(cardCount);

            // The tally exists only for friend games, once didReceiveUpdateFan or
            // getPlayerBalanceSecondModels has created it. Each seat adds its final sumCardCount
            // to Item1, and the tally is indexed by view seat rather than server seat.
            if (RoomData.m_FinalGameScoreItems != null)
            {
                for (var j = 0; j < TOnlineGameInfos.instance().minPlayerCount; j++)
                {
                    var player = RoomData.getPlayerInfoBySeatIdx(j);
                    var seat = RoomData.SeatIndexToSeatType(player.m_WinFanInfo.seatIndex);
                    RoomData.m_FinalGameScoreItems[(int)seat].Item1 += player.m_WinFanInfo.sumCardCount;
                    // Item2 counts wins and Item3 counts losses, one increment per seat for each
                    // completed game.
                    if (player.m_WinFanInfo.seatIndex == RoomData.m_WinnerSeatIndex)
                    {
                        ++RoomData.m_FinalGameScoreItems[(int)seat].Item2;
                    }
                    else
                    {
                        ++RoomData.m_FinalGameScoreItems[(int)seat].Item3;
                    }
                }
            }
        }

        public void didReceiveContinucoslyDealer(TContinuouslyDealerMsg msg, long receiveTimeTicks)
        {
            // Stored so the second balance screen can put the dealer-times count on the
            // BankerContinue flag.
            RoomData.m_MakerTimes = msg.DealerTimes;
            // The server seat is turned into a view index before the flag is shown.
            PushToView(new DealerFlag(
                (int)ServerSeatIdxToViewIdx(msg.SeatIndex),
                true,
                msg.DealerTimes
            ));
        }

        public override void RefreshUserViewOnReceiveMsg(TUpdatePlayerBaseInfoMsg msg)
        {
            // While a game is running, player info refreshes are dropped; the base refresh runs
            // only between games.
            if (m_CommDataBase.m_GameStarted) return;
            base.RefreshUserViewOnReceiveMsg(msg);
        }

        //PDK
        public void didReceiveMarkerCard(TMarkerCardMsg msg, long receiveTimeTicks)
        {
            // Only stored here; the field name marderCard is used as the message defines it.
            RoomData.m_MarkerCard = msg.marderCard;
        }

        /// <summary>
        /// Each message adds one seat's cards and bumps m_DealedCardsCount. The deal is shown only
        /// when the count reaches minPlayerCount, meaning on the last seat's message. In a
        /// three-player room, the third message triggers the block below. The counter is not reset
        /// in this method.
        /// </summary>
        public void didReceiveDealedCard(TDealedCardsMsg msg, long receiveTimeTicks)
        {
            var player = RoomData.getPlayerInfoBySeatIdx(msg.seatIdx);
            if (player != null) player.addCards(msg.cards);
            ++RoomData.m_DealedCardsCount;

            if (RoomData.m_DealedCardsCount == TOnlineGameInfos.instance().minPlayerCount)
            {
                var cmdCount = RoomData.m_DealedCardsCount;
                // One move per seat, each going from the Init area to that seat's hand area.
                // Server seat i is turned into its view seat for the hand index.
                var moves = new CardMove[cmdCount]; //不含底牌的手牌数
                var dealCardCount = 0;
                for (var i = 0; i < cmdCount; i++)
                {
                    moves[i] = new CardMove(CardAreaType.Init, 0, getPlayerInfoBySeatIdx(i).remainCards,
                            CardAction.Deal, CardAreaType.Hand, (int)RoomData.SeatIndexToSeatType(i), 0);
                    // Sums the hand sizes for the dealer pile; three hands of 16 cards would give
                    // 48.
                    dealCardCount += moves[i].cards.Length;
                }

                // Play mode, round display and dealer pile are queued ahead of the deal sound and
                // the CardCmds, so they go into the queue before the deal moves.
                SetToPlayCard(isInGameHistroy);
                InitRoundView(RoomData.m_Round, RoomData.m_MaxRound);
                InitDealer(dealCardCount);

                // The deal sound is queued with zero delay and only outside isInGameHistroy. The
                // card moves are queued either way and carry the flag themselves.
                if (!isInGameHistroy)
                {
                    PushMsgToSendQueue(new DelayTimeModel(0, () =>
                    {
                        PDKAudioSourceMgr.instance().playDealCard();
                    }));
                }
                PushMsgToSendQueue(new CardCmds(moves, isInGameHistroy));
            }
        }

        private void InitRoundView(int roomDataMRound, int roomDataMMaxRound)
        {
            // Nothing is shown under isInGameHistroy, or when either the round or the maximum is
            // below 1.
            if (isInGameHistroy || roomDataMRound < 1 || roomDataMMaxRound < 1) return;
            // After the first show, only the "round/max" text is refreshed, for example "2/8",
            // with no animation and no dealer reset.
            if (_isRoundApparent)
            {
                PushMsgToSendQueue(
                    new MetaGameTargetView.Model
                    {
                        show = true,
                        info = string.Format("{0}/{1}", roomDataMRound, roomDataMMaxRound)
                    });
                return;
            }
            PushMsgToSendQueue(
                new MetaGameTargetView.Model
                {
                    show = true,
                    info = string.Format("{0}/{1}", roomDataMRound, roomDataMMaxRound),
                    showAnim = true
                });
            // The first show also queues a dealer pile of 0, ahead of the real count that
            // InitDealer queues next.
            PushMsgToSendQueue(new CardDealerModel(0, isInGameHistroy));
            _isRoundApparent = true;
        }

        private void InitDealer(int count)
        {
            PushMsgToSendQueue(new CardDealerModel(count, isInGameHistroy));
        }

        public void didReceiveRequestToPlayCards(TRequestPlayCardsMsg msg, long receiveTimeTicks)
        {
            // The hook runs for every seat's request, before the filters below drop requests that
            // are not for this client.
            OutCardSelectHook(msg.seatIdx);
            // Only the local seat gets a selectable hand, and only while isInDelegate is not set.
            if (msg.seatIdx != selfSeatIdx) return;
            if (isInDelegate) return;
            RoomData.m_IsActivePlaying = true;
            ChinesePokerAI.TCardNo[] hand = RoomData.self.remainCards;
            // The server sends the legal combinations as a string, and they are parsed into valid.
            // An empty list makes the hand unselectable below.
            var valid = new List<List<ChinesePokerAI.TPDKUCardNo>>();
            GameImport.strToUCardSetArray(msg.combinationsStr, valid);
            // Stays false for both the validator and the invalid-card marking further down.
            var mustOutSpade3 = false;
            var validator = AIDelegate.GetValidator(mustOutSpade3, valid);
            // The advisor is built from the current hand, the legal combinations and the must-hit
            // cards parsed from the message.
            ChinesePokerAI.Advisor advisor = AIDelegate.GetAdvisor(hand, valid, GameImport.stringToCardNoArray(msg.mustHitCardsStr));
            // canPass is always false for this request; selection is allowed only when at least
            // one legal combination exists.
            PushMsgToSendQueue(new CardSelectModel()
            {
                cardArea = CardAreaType.Hand,
                cardAreaIndex = 0,
                action = CardAction.Out,
                canSelect = valid.Count > 0,
                canPass = false,
                advisor = advisor,
                validator = validator,
                selector = cards =>
                {
                    // The chosen cards are sent through requestToPlayCards, which fills in the
                    // room name and seat index. The hook runs after the send is queued.
                    requestToPlayCards(new TRequestOutCardMsg
                    {
                        Cards = cards
                    }, 0);
                    UserReqOutCardHook();
                },
                cardAssistant = GameAssistantFactory.BuildCardAssistant(
                    Components.App.database.UserData,
                    Components.App.database, assistant =>
                    {
                        // Only an InvalidCardAssistant gets the invalid card list; any other
                        // assistant is returned unchanged.
                        if (assistant is InvalidCardAssistant invalidCardAssistant)
                        {
                            invalidCardAssistant.InvalidCards = AIDelegate.GetInValidCardNos(mustOutSpade3, valid, hand);
                        }

                        return assistant;
                    })
            });
        }

        public void didReceivePlayedCards(TPlayedCardsMsg msg, long receiveTimeTicks)
        {
            RoomData.m_IsActivePlaying = false;

            var viewSeat = RoomData.SeatIndexToSeatType(msg.seatIdx);
            var plr = RoomData.getPlayerInfoBySeatIdx(msg.seatIdx);
            // A null or empty card list means the seat passed.
            var isNull = msg.cards == null || msg.cards.Length == 0;

            if (isNull)
            {
                PassCardHook(msg.seatIdx);
            }
            else
            {
                OutCardHook(msg.seatIdx);
            }
            
            // For the local seat, selection is switched off and card highlight states are reset.
            // Interaction stays banned while isInDelegate is set.
            if (viewSeat == TSeatType.stBottom)
            {
                PushToView(new CardSelectModel()
                {
                    cardArea = CardAreaType.Hand,
                    cardAreaIndex = 0,
                    canSelect = false,
                    canPass = false,
                    banInteract = isInDelegate,
                    cardAssistant = GameAssistantFactory.ResetCardStatusAssistant
                });
            }
            var regionId = plr.VoiceInfo.region.regionID;

            if (isNull)
            {
                // The pass bubble and its sound play only outside isInGameHistroy. The sound is
                // given crBack because there is no played card.
                if (!isInGameHistroy)
                {
                    PushToView(new GameBubbleModel((int)viewSeat, GetBubbleInfo(GameBubbleType.BuYao), () =>
                    {
                        PDKAudioSourceMgr.instance().playOutCardSound(viewSeat,
                            plr.AvatarSex, regionId, msg.comb, TCardNo.crBack);
                    }));
                }
            }
            else
            {
                // The played cards leave the hand and are stored as out cards under LastRound + 1.
                plr.delCards(msg.cards);
                plr.addOutCards(plr.LastRound + 1, msg.cards);
            }
             
            // The seat's earlier out-area cards go to the discard area before the new play's
            // effect is shown.
            PushToView(new CardCmds(CardAreaType.Out, (int)viewSeat, 
                null, CardAction.DisCard, CardAreaType.Discard, 0, isInGameHistroy));

            // Runs after delCards, so remainCards is the hand after this play. An empty hand can
            // therefore yield CardLast.
            var actionScene = CardCombToActionType(msg.comb, msg.cards, msg.isBombSucc, plr.remainCards);

            var cardCmdModel = new OutCardEffectModel()
            {
                viewSeat = viewSeat,
                cardsInfo = (int)msg.comb,
                cardNos = msg.cards,
                isBombExploded = msg.isBombSucc,
                isInGameHistroy = isInGameHistroy,
                onStartAction = () =>
                {
                    // No sound plays in history or on a pass. The return also guards the
                    // msg.cards[0] read below.
                    if (isInGameHistroy || isNull) return;
                    PDKAudioSourceMgr.instance().playOutCardSound(viewSeat,
                        plr.AvatarSex, regionId, msg.comb, msg.cards[0]);
                    PDKAudioSourceMgr.instance().playThrowingCards(viewSeat, msg.cards.Length);
                    var userData = Components.App.database.UserInfos[plr.m_Name];

                    // The combination effect sound plays only when the player, looked up by
                    // m_Name, has a valid game action for this scene.
                    if (userData?.PropInfo.GetValidGameAction(Components.App.database, actionScene) != default)
                    {
                        PDKAudioSourceMgr.instance().playCardsCombEffect(viewSeat, msg.comb);;
                    }
                },
                gameActionScene = actionScene
            };

            // If there is a scene and the game is not in history, the effect is wrapped in a
            // GameActionModel that carries the player's action, or default when there is none.
            // Otherwise only the effect's plain card commands are pushed.
            if (actionScene != StoredGameActionScene.None && !isInGameHistroy)
            {
                var gameActionModel = new GameActionModel<OutCardEffectModel>()
                {
                    Scene = actionScene,
                    Action = Components.App.database.UserInfos[plr.m_Name]?.PropInfo
                        .GetValidGameAction(Components.App.database, actionScene) ?? default,
                    Data = cardCmdModel
                };

                PushToView(gameActionModel);
            }
            else
            {
                PushToView(cardCmdModel.GetCardCmds());
            }
        }

        private string GetBubbleInfo(GameBubbleType bubleType, int count = 0)
        {
            // BuYao always gets its fixed text. Every other type looks up the count in
            // csBubble_Card_Counts and falls back to an empty string, so a count of 0 (the
            // default) needs an entry for 0.
            if (bubleType == GameBubbleType.BuYao) return "不要";
            return Messages.csBubble_Card_Counts.SafeGetWithDefault(count, string.Empty);
        }
        
        /// <summary>
        /// Checks run in order: an exploded bomb gives CardBomb; unexploded triples or triples with
        /// wing give CardPlane; a single 2 gives CardMax. Any case not matched, including an
        /// exploded non-bomb, then falls through to the empty-hand check. A last card that is a
        /// single 2 therefore returns CardMax, not CardLast.
        /// </summary>
        public StoredGameActionScene CardCombToActionType(TCardCombination comb,
            TCardNo[] outCards,
            bool isBombExploded,
            TCardNo[] remainCards)
        {
            if (isBombExploded)
            {
                if (comb == TCardCombination.cbBomb)
                    return StoredGameActionScene.CardBomb;
            }
            else if (comb == TCardCombination.cbTriples
                     || comb == TCardCombination.cbTriplesOfWing)
                return StoredGameActionScene.CardPlane;
            else if (comb == TCardCombination.cbSingle
                     && outCards is { Length: 1 }
                     && AiCommon.cardNoToUCardNo[(int)outCards[0]] == TPDKUCardNo.uc2)
                return StoredGameActionScene.CardMax;
                        
            if(remainCards.Length == 0) 
                return StoredGameActionScene.CardLast;
            
            
            return StoredGameActionScene.None;
        }

        public void didReceiveRoundCompletion(TRoundCompletionInfo info, long receiveTimeTicks)
        {
            // Clears the last play and the active flag, then queues discards for every seat's out
            // area.
            RoomData.m_LastPlayedCards = null;
            RoomData.m_IsActivePlaying = false;
            ClearOutCards();
        }

        public void didReceiveBaoPai(TBaoPaiMsg msg, long receiveTimeTicks)
        {
            // The seat is stored even when it is out of range; only the effect below is limited to
            // valid seats.
            RoomData.m_BaoPaiSeatIndex = msg.seatIdx;
            var idx = msg.seatIdx;
            if (idx >= 0 && idx < TOnlineGameInfos.instance().minPlayerCount)
            {
                var baoPaiInfo = new BaoPaiEffectView.Model();
                baoPaiInfo.stBaoPaiPlayer = RoomData.SeatIndexToSeatType(msg.seatIdx);
                baoPaiInfo.sex = getSex(idx);
                baoPaiInfo.regionId = m_CommDataBase.GetVoiceInfo(idx).region.regionID;
                PushMsgToSendQueue(baoPaiInfo);
            }
        }

        public void didReceiveXiaYu(TXiaYuMsg msg, long receiveTimeTicks)
        {
            // Tax is reported unless AppController.IsReplay is set. This is a separate check from
            // isInGameHistroy, which only stops the view updates below.
            if (!AppController.Instance.IsReplay)
            {
                GAImportRoom.CardTax(msg.tax, RoomData.serverInfo.safeId);
            }

            if (isInGameHistroy) return;
            // When every entry's money is 0, nothing is shown and no balances change.
            if (msg.moneyInfos.All(info => info.money == 0)) return;
            var changes = new MoneyChangeModel.Change[msg.moneyInfos.Length];
            for (var i = 0; i < changes.Length; i++)
            {
                var info = msg.moneyInfos[i];
                var player = RoomData.getPlayerInfoBySeatIdx(info.seatIndex);
                // Each seat's in-game balance changes by its delta, and the matching change entry
                // uses the view seat index.
                player.ChangeWuxingInGame(info.money);
                changes[i] = new MoneyChangeModel.Change
                {
                    index = (int)RoomData.SeatIndexToSeatType(info.seatIndex),
                    delta = info.money
                };
            }
            var changeModel = new MoneyChangeModel
            {
                changes = changes,
                onStartFlyHeart = () =>
                {
                    PDKAudioSourceMgr.instance().playBalanceChipsMoving();
                }
            };
            PushToView(changeModel);
            
            // changeMoney is false, so this model only shows the tax amount alongside the money
            // change pushed above.
            PushToView(new TaxCostModel()
            {
                taxType = "炸弹", number = msg.tax, changeMoney = false
            });
        }

        public void didReceiveBombFan(TBombFanMsg msg, long receiveTimeTicks)
        {
            // Only friend games track bomb fans.
            if (!RoomData.isFriendGame) return;
            // An interim message only shows a score change popup, with fans[i] read as server seat
            // i mapped to its view seat. A final message stores the fans and adds them to the
            // tally's Item1.
            if (!msg.final)
            {
                var changes = new ScoreChangeView.Model.Change[msg.fans.Length];
                for (var i = 0; i < changes.Length; i++)
                {
                    changes[i] = new ScoreChangeView.Model.Change(
                        (int)RoomData.SeatIndexToSeatType(i), msg.fans[i]);
                }
                PushToView(new ScoreChangeView.Model
                {
                    changes = changes
                }, false);
            }
            else
            {
                for (var i = 0; i < msg.fans.Length; i++)
                {
                    var player = RoomData.getPlayerInfoBySeatIdx(i);
                    player.m_BombFan = msg.fans[i];
                    if (RoomData.m_FinalGameScoreItems != null)
                    {
                        RoomData.m_FinalGameScoreItems[(int)RoomData.SeatIndexToSeatType(i)]
                            .Item1 += player.m_BombFan;
                    }
                }
            }
        }

        public void didReceiveUpdateFan(TUpdateFanMsg msg, long receiveTimeTicks)
        {
            if (!RoomData.isFriendGame) return;
            // The tally is rebuilt from scratch, dropping anything added earlier by the completion
            // and bomb-fan handlers.
            RoomData.m_FinalGameScoreItems = new (long, int, int) [m_CommDataBase.PlayerCount];
            for (var n = 0; n < msg.fans.Length; n++)
            {
                // Row n holds a list of per-game results. score sums bombFan plus gameFan over all
                // entries, and each entry counts as a win or a loss. Entries (2, 5, win) and (0,
                // -3, loss) give score 4, 1 win and 1 loss.
                var infos = msg.fans[n];
                long score = 0;
                var winCount = 0;
                var loseCount = 0;
                var seat = (int)m_CommDataBase.SeatIndexToSeatType(n);
                if (infos != null)
                {
                    for (var j = 0; j < infos.Length; j++)
                    {
                        score += (infos[j].bombFan + infos[j].gameFan);
                        if (infos[j].isWin) ++winCount;
                        else ++loseCount;
                        // The tally slot starts as row n's view seat but is replaced by each
                        // entry's seat, so the last entry decides where the row is stored.
                        seat = (int)m_CommDataBase.SeatIndexToSeatType(infos[j].seatIndex);
                    }
                }
                // Seats without a player still get a tally row, but no player model is pushed for
                // them.
                if (m_CommDataBase.getPlayerInfoBySeatIdx(n) != null)
                {
                    var playerModel = m_CommDataBase.GetPlayerModel(n, PlayerModel.Status.Playing);
                    playerModel.score = score;
                    PushToView(playerModel);
                }
                RoomData.m_FinalGameScoreItems[seat] = (score, winCount, loseCount);
            }
        }

        public virtual void didReceiveReviewGuide(TReviewGuideMsg msg, long receiveTimeTicks)
        {
            // Passed straight to the send queue, unchanged.
            PushMsgToSendQueue(msg);
        }

        public void didReceiveRemainCardsCount(TRemainCardsCountMsg msg, long receiveTimeTicks)
        {
            var ldChr = RoomData.getPlayerInfoBySeatIdx(msg.seatIdx);
            if (ldChr != null)
            {
                var seat = RoomData.SeatIndexToSeatType(msg.seatIdx);
                // The bubble is shown once per player object; this class never clears the flag. A
                // count of 0 still sets the flag, so that seat shows nothing later.
                if (!ldChr.m_HasShownRemainCount)
                {
                    ldChr.m_HasShownRemainCount = true;
                    if (msg.remainCount > 0)
                    {
                        PushToView(new GameBubbleModel((int)seat, GetBubbleInfo(GameBubbleType.BaoPian, msg.remainCount), () =>
                        {
                            PDKAudioSourceMgr.instance().playRemainCardCountSpeaking(
                                seat, ldChr.AvatarSex, ldChr.VoiceInfo.region.regionID);
                        }));

                        // Other seats' hands switch to the visible layout with animation.
                        // ResetCards turns them back at balance.
                        if (seat != TSeatType.stBottom)
                        {
                            PushMsgToSendQueue(new LayoutChangerModel()
                            {
                                layout = LayoutType.OtherHandVisible,
                                areaType = CardAreaType.Hand,
                                areaIndex = (int)seat,
                                showAnim = true
                            });
                        }
                    }
                }
            }
        }

        public void updateRemainCards(TRemainCardsMsg msg, long receiveTimeTicks)
        {
            var player = RoomData.getPlayerInfoBySeatIdx(msg.seatIdx);
            if (player != null)
            {
                // Replaces the whole hand instead of merging.
                player.clearCards();
                player.addCards(msg.cards);
            }
        }

        public void didReceiveGameOver(TGameOverMsg msg, long receiveTimeTicks)
        {
            PushMsgToSendQueue(msg);
        }

        public virtual void requestToPlayCards(TRequestOutCardMsg msg, long receiveTimeTicks)
        {
            // Room name and own seat index always overwrite whatever the caller set.
            msg.RoomName = m_CommDataBase.m_RoomName;
            msg.SeatIndex = m_CommDataBase.m_SeatIdx;
            PushMsgToSendQueue(msg);
        }

        void ResetCards()
        {
            // Starts at view index 1, so area 0 keeps its layout. The other hands return to
            // OtherHandDefault without animation.
            for (var i = 1; i < RoomData.PlayerCount; ++i)
            {
                PushMsgToSendQueue(new LayoutChangerModel() { 
                    layout = LayoutType.OtherHandDefault, 
                    areaType = CardAreaType.Hand, 
                    areaIndex = i,
                    showAnim = false
                });
            }
        }

        public override void didReceiveGameBalance(TGameBalanceMsg msg, long receiveTimeTicks)
        {
            // SaveBalanceSimpleModel reads the m_WinFanInfo set by didReceiveGameCompletionInfo,
            // so that message has to arrive before the balance. GameOver then reveals the hands
            // before ResetCards restores the layouts.
            CloseUrgePlayerTrashTalkView();
            SaveBalanceSimpleModel();
            RecordGameTime();
            GameOver();
            ResetCards();
        }

        void SaveBalanceSimpleModel()
        {
            var player = RoomData.getPlayerInfoBySeatIdx(selfSeatIdx);
            var roomCommDataBase = m_CommDataBase;
            roomCommDataBase.m_BalanceSimpleModel = new BalanceSimpleModel()
            {
                unitName = SumCardCountUnitName,
                multiple = player.m_WinFanInfo.sumCardCount,
                moneyChange = player.m_WonChip != 0 ? player.m_WonChip : (long?)null,
                isWinner = selfSeatIdx == RoomData.m_WinnerSeatIndex
            };
        }

        /// <summary>
        /// Unit label shared by the simple balance model and each second-screen balance item.
        /// </summary>
        const string SumCardCountUnitName = "张数";

        void GameOver()
        {
            // Filled by view seat, from 0 up to PlayerCount - 1.
            var cardSets = new TCardNo[RoomData.PlayerCount][];
            var showCardCountModels = new List<ShowCardCountModel>(RoomData.PlayerCount - 1);
            TPDKRoomCharacter winner = null;
            TSeatType winnerSeat = TSeatType.stBottom;
            // Reset for each game and read later by ShowBalance1.
            winTaxiCount = 0;
            for (var i = 0; i < RoomData.PlayerCount; ++i)
            {
                var player = RoomData.getPlayerInfoByTSeatType((TSeatType)i);
                cardSets[i] = player.remainCards;
                // A seat with cards left gets a count display. Multiple is 0 for one card, 2 for a
                // hand still at MaxCardCount, and 1 otherwise; with MaxCardCount 16, counts 1, 16
                // and 7 give 0, 2 and 1. Only full hands add to winTaxiCount.
                if (player.remainCardCount > 0)
                {
                    showCardCountModels.Add(new ShowCardCountModel
                    {
                        Seat = (TSeatType)i,
                        CardCount = player.remainCardCount,
                        Multiple = player.remainCardCount == 1 
                            ? 0 : player.remainCardCount == RoomCoord.Instance.MaxCardCount
                                ? 2 : 1
                    });
                    if (player.remainCardCount == RoomCoord.Instance.MaxCardCount)
                    {
                        winTaxiCount++;
                    }
                }
                else
                {
                    // A seat with no cards left is taken as the winner; if several have none, the
                    // last one wins.
                    winner = player;
                    winnerSeat = (TSeatType)i;
                }
            }

            // The winner bubble reuses GetBubbleInfo with BaoPian and count 0. Its callback plays
            // the win-or-lose sound depending on whether the winner is the local seat.
            PushToView(new GameBubbleModel((int) winnerSeat, GetBubbleInfo(GameBubbleType.BaoPian), () =>
            {
                PDKAudioSourceMgr.instance().playWonLose(winnerSeat == TSeatType.stBottom);
                PDKAudioSourceMgr.instance().playWinSound(winnerSeat, winner.AvatarSex, winner.VoiceInfo.region.regionID);
                PDKAudioSourceMgr.instance().gameOver();
            }));
            
            // Out areas, countdown and delegate state are cleared before every hand is revealed
            // and the remaining counts are shown.
            ClearOutCards();
            ResetCountdown();
            RoomData.ResetDelegatePlaying();
            UpdateDelegatePlaying(false);
            PushToView(CardCmdsExt.BuildShowHandCards(cardSets, isInGameHistroy));
            showCardCountModels.ForEach(v => PushToView(v));

            PushToView(new GameOverModel
            {
                NextGameModel = m_CommDataBase.GetNextGameModel(true, null, skipBalance: true, finalFriendGame: LastFriendGame()),
                OnFinish = (skipToNextGame, queueNext) =>
                {
                    // A skip on the last friend game resets the view and shows the final scores.
                    // Otherwise queueNext fast-starts the next game, and without it the game
                    // finishes. Not skipping runs the balance screens.
                    if (skipToNextGame)
                    {
                        GAImportRoom.NextGameInGameResult();
                        if (LastFriendGame())
                        {
                            // 防止立即发牌时动画对遮挡或扣牌位置造成影响
                            ResetGameView();
                            ShowFinalGameScoreView();
                        }
                        else if (queueNext)
                        {
                            FastStartNextGame();
                        }
                        else
                        {
                            GameFinish();
                        }
                    }
                    else ShowBalance1();
                }
            });
        }

        /// <summary>
        /// Number of losing seats still holding a full hand at game over; set in GameOver.
        /// </summary>
        private int winTaxiCount;

        void ShowBalance1()
        {
            var winerSeatIdx = RoomData.m_WinnerSeatIndex;
            var winner = RoomData.getPlayerInfoBySeatIdx(winerSeatIdx);
            var winnerSeat = (int)RoomData.SeatIndexToSeatType(winerSeatIdx);
            var chr = RoomData.getPlayerInfoBySeatIdx(winerSeatIdx);
            // The winner's count, which didReceiveGameCompletionInfo made positive. It is compared
            // with the configured threshold for isBigWin.
            var fanChg = chr.m_WinFanInfo.sumCardCount;
            var winnerBalance = new PDKPlayerBalance
            {
                seat = (TSeatType)winnerSeat,
                info = winner.MakeInfoViewModel(),
                changes = chr != null ?
                    chr.MakeInfoChangesModel((TSeatType)winnerSeat) : new PlayerInfoChangesModel(),
                score = fanChg,
                isWinner = true,
                isBigWin = fanChg >= Configs.GetBigWinThreshold(AppController.GameSign),
                isSelf = winnerSeat == (int)TSeatType.stBottom,
                winTaxiCount = winTaxiCount,
                taxiInsuranceCompensate = 0
            };
            
            // Initialized each time before CanShare is set for this balance.
            shareCtrler.Init(PushToView);
            // The first screen shows only for a big win or a self win. Sharing needs both of these
            // and also a non-friend game; otherwise the flow skips straight to ShowBalance2.
            if (winnerBalance.isBigWin || winnerBalance.isSelf)
            {
                shareCtrler.CanShare = winnerBalance.isBigWin && winnerBalance.isSelf
                                                              && !RoomData.isFriendGame;

                // Every seat's player model is pushed with Status.Null before the first screen
                // opens.
                for (var i = 0; i < m_CommDataBase.PlayerCount; ++i)
                {
                    PushToView(m_CommDataBase.GetPlayerModel(i, PlayerModel.Status.Null));
                }
                
                var model = new PDKBalanceModel1
                    {
                        show = true,
                        winerBalance = winnerBalance,
                        playerModel = m_CommDataBase.GetPlayerModel(winerSeatIdx, PlayerModel.Status.Joined),
                        cards = chr.getAllOutCards(),
                        onFinish = shareCtrler.WrapWaitShareDone(() =>
                        {
                            PushToView(new PDKBalanceModel1(false));
                            ShowBalance2();
                        })
                    };
                
                // The winner's displayed money is forced to the value from before this balance.
                model.playerModel.forceWuxing = m_CommDataBase.getPlayerInfoBySeatIdx(winerSeatIdx)
                    .MakeInfoChangesModel(m_CommDataBase.SeatIndexToSeatType(
                        winerSeatIdx)).oldMoney;
                PushToView(model);
                OnShowBalance1();
            }
            else
            {
                shareCtrler.CanShare = false;
                ShowBalance2();
            }
        }

        void ShowBalance2()
        {
            PushToView(new GameIntroModel(GameIntroModel.State.Balance, false));
            PushToView(BuildBalance2Model(shareCtrler, RoomData.isFriendGame));
            OnShowBalance2();
        }

        protected override List<PlayerBalanceSecondModel> getPlayerBalanceSecondModels()
        {
            var len = RoomData.PlayerCount;
            // Stays true only when every present player's moneyChange is 0. It is applied to all
            // models after the loop.
            var hideMoneyAndExp = true;
            List<PlayerBalanceSecondModel> models = 
                new List<PlayerBalanceSecondModel>();
            // Friend games get a zeroed tally when none exists yet, so the oldScore subtraction
            // below always has a slot to read.
            if (RoomData.isFriendGame && RoomData.m_FinalGameScoreItems == null)
            {
                RoomData.m_FinalGameScoreItems = new (long, int, int)[len];
            }
            for (var i = 0; i < len; ++i)
            {
                var balance = new PlayerBalanceSecondModel();
                models.Add(balance);
                balance.seat = (TSeatType)i;
                // Maps each view seat to its server seat for the win check and the player lookups.
                var s = GameImport.getMapSeatIdx(selfSeatIdx, (TSeatType)i);
                balance.isWon = s == RoomData.m_WinnerSeatIndex;
                balance.isScore = RoomData.isFriendGame;
                var chr = RoomData.getPlayerInfoBySeatIdx(s);
                if (chr != null)
                {
                    balance.playerModelBeforeBalance = m_CommDataBase.GetPlayerModel(s, PlayerModel.Status.Joined);
                    balance.playerInfoChangesModel = chr.MakeInfoChangesModel(RoomData.SeatIndexToSeatType(s));
                    if (balance.playerModelBeforeBalance.info != null)
                    {
                        // The money shown before balance is the current wuxing minus this game's
                        // change.
                        balance.playerModelBeforeBalance.forceWuxing =
                            balance.playerModelBeforeBalance.info.UserInfo.wuxing -
                            balance.playerInfoChangesModel.moneyChange;
                    }

                    if (RoomData.isFriendGame)
                    {
                        // oldScore is the tally minus this game's count, and scoreChange is this
                        // game's count. A tally of 20 with a count of 8 gives oldScore 12 and
                        // scoreChange 8.
                        balance.playerInfoChangesModel.oldScore = 
                            RoomData.m_FinalGameScoreItems[(int)RoomData.SeatIndexToSeatType(s)].Item1 - 
                            chr.m_WinFanInfo.sumCardCount;
                        balance.playerInfoChangesModel.scoreChange = chr.m_WinFanInfo.sumCardCount;
                    }
                    balance.isBigWin = chr.m_WinFanInfo.sumCardCount >= Configs.GetBigWinThreshold(AppController.GameSign);
                    balance.balanceItems.Add(new BalanceItem(SumCardCountUnitName, chr.m_WinFanInfo.sumCardCount));
                    
                    hideMoneyAndExp = hideMoneyAndExp && balance.playerInfoChangesModel.moneyChange == 0;
                }
                if (balance.isBigWin)
                {
                    balance.playerFlagDatas.Add(new PlayerFlagData(PlayerFlag.BigWin));
                }

                // The maker seat gets a BankerContinue flag carrying the dealer-times count stored
                // by didReceiveContinucoslyDealer.
                if (RoomData.m_MakerSeatIdx == s)
                {
                    balance.playerFlagDatas.Add(new PlayerFlagData(PlayerFlag.BankerContinue, RoomData.m_MakerTimes));
                }
            }

            foreach (var balance in models)
            {
                balance.isHideMoneyAndExp = hideMoneyAndExp;
            }

            return models;
        }

        void ClearOutCards()
        {
            // Sends every seat's out-area cards to discard, carrying the history flag.
            PushMsgToSendQueue(CardCmdsExt.BuildDiscardOutCards(RoomData.PlayerCount, isInGameHistroy));
        }

        protected override void ResetGameView()
        {
            // The card reset goes through PushToView, while the count-display reset goes through
            // the send queue.
            PushToView(new CardCmds { reset = true });
            PushMsgToSendQueue(new ShowCardCountModel { reset = true });
        }

#endregion
    }
}
