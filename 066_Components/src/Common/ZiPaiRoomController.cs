/*
 * Drives the client side of a three-seat word-card (zi pai) room: server protocol messages come
 * in, the shared PHZ.TGameData record is updated, and card-movement, effect, countdown and balance
 * view models are pushed to the view layer. Seat numbers arrive as server seat indexes and are
 * turned into view seats with ServerSeatIdxToViewIdx before any card area is addressed. Dealing,
 * seizing, melding and playing handlers keep viewIdxLastSeizeCard pointing at the Out slot that
 * holds the latest face-up card, because later melds move that card from there. At the end of a
 * hand, the game-over animation callback and the balance message can arrive in either order, and
 * FinishGameIfCan waits for both before it shows the name-bonus view and then the second balance
 * view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChinesePokerAI;
using UnityEngine;
using GameBase;
using static Components.App;
using Components.Avatar;
using Components.Card;
using Components.Cinematics;
using Components.Audio;
using ScripCardType;
using Common.GameModel;
using Components.PerspectiveBalance;
using Components.UI.Money;
using Components.ResourceDatabase;
using PHZ;

namespace Common
{
  /// <summary>
  /// Keeps per-hand state in GameData, which is indexed by server seat, and in a few flags that
  /// gate the end-of-hand flow; the table hu-xi tally for the local seat is computed here from meld
  /// messages rather than taken from the server.
  /// </summary>
  public class ZiPaiRoomController : RoomControllerBase
  {

    /// <summary>
    /// Fixed seat count for this room; the deal handler waits for this many deal messages, and the
    /// reset loop clears this many score labels.
    /// </summary>
    const int playerCount = 3;
    const string WinCountUnitName = "总";

    /// <summary>
    /// Number of per-seat deal messages received since the game-start message; it is reset there
    /// and compared with playerCount.
    /// </summary>
    private int m_DealCardCount;
    /// <summary>
    /// View index of the Out slot that holds the most recently seized, dealt or played card; it is
    /// 3 after the last-card deal, and Butt, Pao, Eat and the win animation take their first card
    /// from this slot.
    /// </summary>
    private int viewIdxLastSeizeCard;
    PHZ.TGameData GameData = new PHZ.TGameData();

    /// <summary>
    /// Server seat of the big winner for the current balance, or null when the winner's total is
    /// below the big-win threshold; it is set in ShowMingTangView and read by the per-player
    /// balance models.
    /// </summary>
    private int? bigWinSeatIndex;

    public override void onGameStarted(TGameStartMsg msg)
    {
      base.onGameStarted(msg);
      // Puts the card selector into click mode with no active area, so no hand card can be chosen
      // until a choose-hit message installs a handler.
      PushToView(
        new CardSelectModel()
        {
          cardArea = CardAreaType.Null,
          clickMode = true
        }
      );
    }

    public override void RefreshUserViewOnReceiveMsg(TUpdatePlayerBaseInfoMsg msg)
    {
      // Once the game has started, base info updates do not redraw the player views.
      if (m_CommDataBase.m_GameStarted)
      {
        return;
      }
      base.RefreshUserViewOnReceiveMsg(msg);
    }

    public void DisposeRunAway(TRunAway data, long receiveTimeTicks)
    {
      // Marks the seat offline or back to normal from the flag in the message; an unknown seat
      // still refreshes the status flags.
      var p = m_CommDataBase.getPlayerInfoBySeatIdx(data.SeatIndex);
      if (p != null)
      {
        p.m_State = data.IsOffLine ? TUserState.dtNetErr : TUserState.dtNormal;
      }
      UpdatePlayerStatusFlags();
    }

    public void DisposeReturn(TReturn data, long receiveTimeTicks)
    {
      // A returning player is set back to the normal state and the status flags are redrawn.
      var p = m_CommDataBase.getPlayerInfoBySeatIdx(data.SeatIndex);
      if (p != null)
      {
        p.m_State = TUserState.dtNormal;
      }
      UpdatePlayerStatusFlags();
    }

    #region Disposed By Protocol

    public override void didReceiveGameStarted(TGameStartMsg msg, long receiveTimeTicks)
    {
      base.didReceiveGameStarted(msg, receiveTimeTicks);
      InitUrgePlayerTrashTalkView();
      // Keeps the start message because its MsMaxPlayingCardTime sets the countdown length for
      // seizes, plays and action prompts later in the hand.
      GameData.BeginPlay = msg;
      // Restarts the deal counter so ReceiveDealCard lays out the hands only after every seat's
      // cards for this game have arrived.
      m_DealCardCount = 0;
      PushToView(new Components.Card.Updater.SwitchRight(CardAreaType.Point, 0, true, false, true, false));
      PushToView(new CardDragModel(CardAreaType.Hand, 0, false));//监听手牌拖动
    }

    public void ReceiveDealCard(TDealCard msg, long receiveTimeTicks)
    {
      // Cards are stored per server seat as each message arrives, but nothing is drawn until the
      // last seat's cards are in.
      GameData[msg.SeatIndex].AddHandCardNos(msg.CardNos);
      m_DealCardCount += 1;
      // On the third message all hands are animated together: for each server seat 0 to 2, a Deal
      // move goes from the Init pile to that seat's view hand.
      if (m_DealCardCount == playerCount)
      {
        SetToPlayCard(isInGameHistroy);
        var moves = new CardMove[playerCount];
        for (int i = 0; i < playerCount; i++)
        {
          var seatType = ServerSeatIdxToViewIdx(i);
          moves[i] = new CardMove(
            src: CardAreaType.Init,
            srcIndex: 0,
            cards: CardInfoFormater.Format(GameData[i].HandCardNos),
            action: CardAction.Deal,
            dest: CardAreaType.Hand,
            destIndex: (int)seatType,
            cardsInfo: 0
          );
        }
        // The dealer animation and the deal moves share the history flag, so a replayed history
        // skips the timed animation; the deal sound plays when the moves start.
        PushToView(new CardDealerModel(80, isInGameHistroy));
        PushToView(new CardCmds(moves, isInGameHistroy)
        {
          onStart = () => Components.App.AudioManager.PlayOneShot(AudioTag.SoundLicensing),
        });
      }
    }

    public void ReceiveDealCardLast(TDealCardLast msg, long receiveTimeTicks)
    {
      // Remembers the last dealt card so that the in-hand step and the game-over animation can
      // refer to it later.
      GameData.DealCardLast = msg;
      // The last card is shown face up in Out slot 3, so that slot becomes the source for any meld
      // or win that takes it.
      viewIdxLastSeizeCard = 3;
      PushToView(
        new CardCmds(
          src: CardAreaType.Init,
          srcIndex: 0,
          cards: CardInfoFormater.Format(new[] { msg.CardNo }),
          action: CardAction.Deal,
          dest: CardAreaType.Out,
          destIndex: 3,
          isHistory: isInGameHistroy
        )
      );
      // With the private config "autoLastInHand" set to "true", the card is moved into the hand at
      // once through a locally built message instead of waiting for the server.
      if (Configs.getPrivateConfig("autoLastInHand") == "true")
      {
        ReceiveDealCardLastInHand(new TDealCardLastInHand(), receiveTimeTicks);
      }
      // The right and top seats are given the into-hand and random playing-card animations.
      var applySeats = new TSeatType[] { TSeatType.stRight, TSeatType.stTop };
      PushToView(new CardIntoHandViewModel { applySeats = applySeats });
      PushToView(new RandomAnimPlayerModel { Category = RdAnimCategory.PlayingCard, ApplySeats = applySeats });
    }

    public void ReceiveDealCardLastInHand(TDealCardLastInHand msg, long receiveTimeTicks)
    {
      // Takes the stored last card, clears the stored record, and moves the card from Out slot 3
      // into its owner's hand, which then becomes the last-seize seat.
      var lastCard = GameData.DealCardLast;
      GameData.DealCardLast.Clear();
      var seatType = ServerSeatIdxToViewIdx(lastCard.SeatIndex);
      viewIdxLastSeizeCard = (int)seatType;
      PushToView(
        new CardCmds(
        src: CardAreaType.Out,
        srcIndex: 3,
        cards: CardInfoFormater.Format(new[] { lastCard.CardNo }),
        action: CardAction.DealFast,
        dest: CardAreaType.Hand,
        destIndex: (int)seatType,
        isHistory: isInGameHistroy
        )
      );

      if (!isInGameHistroy)
      {
        Components.App.AudioManager.PlayOneShot(AudioTag.SoundComposition);
      }

      // Re-enables hand dragging, which was turned off at game start.
      PushToView(new CardDragModel(CardAreaType.Hand, 0, true));//监听手牌拖动
    }

    public void DisposeSeizeCard(TSeizeCard msg, long receiveTimeTicks)
    {
      // The seized card is turned face up in the seizing seat's Out slot, so later melds take it
      // from that seat's slot.
      var seatType = ServerSeatIdxToViewIdx(msg.SeatIndex);
      viewIdxLastSeizeCard = (int)seatType;
      PushToView(
        new CardCmds(
          src: CardAreaType.Init,
          srcIndex: 0,
          cards: CardInfoFormater.Format(new[] { msg.CardNo }),
          action: CardAction.Deal,
          dest: CardAreaType.Out,
          destIndex: (int)seatType,
          isHistory: isInGameHistroy
        )
      );
      // Starts a countdown with no active seat, lasting the maximum play time in seconds; for
      // example 15000 ms gives 15.
      ShowCountDownProgressWithoutActiveSeat(GameData.BeginPlay.MsMaxPlayingCardTime / 1000f);
    }

    public void DisposeBuZhang(TBuZhang msg, long receiveTimeTicks)
    {
      // Shows the extra card in Out slot 3 first, then moves it from that slot into the seat's
      // hand, as two separate commands.
      var seatType = ServerSeatIdxToViewIdx(msg.SeatIndex);
      PushToView(
        new CardCmds(
          src: CardAreaType.Init,
          srcIndex: 0,
          cards: CardInfoFormater.Format(new[] { msg.CardNo }),
          action: CardAction.Deal,
          dest: CardAreaType.Out,
          destIndex: 3,
          isHistory: isInGameHistroy
        )
      );
      PushToView(
        new CardCmds(
          src: CardAreaType.Out,
          srcIndex: 3,
          cards: CardInfoFormater.Format(new[] { msg.CardNo }),
          action: CardAction.Deal,
          dest: CardAreaType.Hand,
          destIndex: (int)seatType,
          isHistory: isInGameHistroy
        )
      );
    }

    public void DisposeBaKuai(TBaKuai data, long receiveTimeTicks)
    {
      // The flag is stored for every seat; the effect is shown only when the private config
      // "ShowBaKuai" is "true".
      GameData[data.SeatIndex].IsBaKuai = data.IsBaKuai;

      if (Configs.getPrivateConfig("ShowBaKuai") != "true")
      {
        return;
      }
      var seatType = ServerSeatIdxToViewIdx(data.SeatIndex);
      HideActionSelectView();
      ShowActionEffect((int)seatType, CardAction.BaKuai);
    }

    public void DisposeButtCard(TButtCard data, long receiveTimeTicks)
    {
      // Butt: the seized card moves from the last-seize Out slot to this seat's Out, and two
      // matching cards leave the hand to join it; then all three move on to the seat's Point area.
      var seatType = ServerSeatIdxToViewIdx(data.SeatIndex);
      var moves = new CardMove[2];
      moves[0] = new CardMove(
        src: CardAreaType.Out,
        srcIndex: viewIdxLastSeizeCard,
        cards: CardInfoFormater.Format(new[] { data.CardNo }),
        action: CardAction.Peng,
        dest: CardAreaType.Out,
        destIndex: (int)seatType
      );
      moves[1] = new CardMove(
        src: CardAreaType.Hand,
        srcIndex: (int)seatType,
        cards: CardInfoFormater.Format(new[] { data.CardNo, data.CardNo }),
        action: CardAction.Peng,
        dest: CardAreaType.Out,
        destIndex: (int)seatType
      );
      HideActionSelectView();
      PushToView(
        new CardCmds(moves, isInGameHistroy)
      );
      ShowActionEffect((int)seatType, CardAction.Peng);

      PushToView(
        new CardCmds(
          src: CardAreaType.Out,
          srcIndex: (int)seatType,
          cards: CardInfoFormater.Format(new[] { data.CardNo, data.CardNo, data.CardNo }),
          action: CardAction.Peng,
          dest: CardAreaType.Point,
          destIndex: (int)seatType,
          isHistory: isInGameHistroy
        )
      );

      // Only the local seat's tally is kept here; a card number above 10 adds 3 hu-xi, otherwise 1
      // (card 12 adds 3, card 4 adds 1).
      if (data.SeatIndex == selfSeatIdx)
      {
        GameData.SelfTableHuXi += ((int)data.CardNo) > 10 ? 3 : 1;
      }
    }

    public void DisposeWeiCard(TWeiCard data, long receiveTimeTicks)
    {
      // Wei and ChouWei share the same card flow and differ only in the action tag used for the
      // animation and the effect.
      var action = data.IsChouWei ? CardAction.ChouWei : CardAction.Wei;
      var seatType = ServerSeatIdxToViewIdx(data.SeatIndex);
      var moves = new CardMove[2];
      // Unlike Butt, the single card comes from this seat's own Out slot, since the seat seized it
      // itself.
      moves[0] = new CardMove(
        src: CardAreaType.Out,
        srcIndex: (int)seatType,
        cards: CardInfoFormater.Format(new[] { data.CardNo }),
        action: action,
        dest: CardAreaType.Out,
        destIndex: (int)seatType
      );
      moves[1] = new CardMove(
        src: CardAreaType.Hand,
        srcIndex: (int)seatType,
        cards: CardInfoFormater.Format(new[] { data.CardNo, data.CardNo }),
        action: action,
        dest: CardAreaType.Out,
        destIndex: (int)seatType
      );
      HideActionSelectView();
      PushToView(
        new CardCmds(moves, isInGameHistroy)
      );

      ShowActionEffect((int)seatType, action);

      PushToView(
          new CardCmds(
          src: CardAreaType.Out,
          srcIndex: (int)seatType,
          cards: CardInfoFormater.Format(new[] { data.CardNo, data.CardNo, data.CardNo }),
          action: action,
          dest: CardAreaType.Point,
          destIndex: (int)seatType,
          isHistory: isInGameHistroy
          )
      );

      // Local tally: 6 hu-xi for a card number above 10, otherwise 3.
      if (data.SeatIndex == selfSeatIdx)
      {
        GameData.SelfTableHuXi += ((int)data.CardNo) > 10 ? 6 : 3;
      }
    }

    public void DisposePaoCard(TPaoCard data, long receiveTimeTicks)
    {

      var seatType = ServerSeatIdxToViewIdx(data.SeatIndex);
      var moves = new CardMove[2];
      moves[0] = new CardMove(
        src: CardAreaType.Out,
        srcIndex: viewIdxLastSeizeCard,
        cards: CardInfoFormater.Format(new[] { data.CardNo }),
        action: CardAction.Pao,
        dest: CardAreaType.Out,
        destIndex: (int)seatType
      );
      // The three matching cards come from the hand when the pao type is ptHandCard, and otherwise
      // from cards already in the seat's Out area.
      var src = (data.PaoType == TPaoType.ptHandCard)
        ? CardAreaType.Hand : CardAreaType.Out;
      moves[1] = new CardMove(
        src: src,
        srcIndex: (int)seatType,
        cards: CardInfoFormater.Format(new[] { data.CardNo, data.CardNo, data.CardNo }),
        action: CardAction.Pao,
        dest: CardAreaType.Out,
        destIndex: (int)seatType
      );
      HideActionSelectView();
      PushToView(
        new CardCmds(moves, isInGameHistroy)
      );
      ShowActionEffect((int)seatType, CardAction.Pao);
      // All four cards of the pao then move to the seat's Point area.
      PushToView(
        new CardCmds(
          src: CardAreaType.Out,
          srcIndex: (int)seatType,
          cards: CardInfoFormater.Format(new[] { data.CardNo, data.CardNo, data.CardNo, data.CardNo }),
          action: CardAction.Pao,
          dest: CardAreaType.Point,
          destIndex: (int)seatType,
          isHistory: isInGameHistroy
        )
      );

      if (data.SeatIndex == selfSeatIdx)
      {
        // The hu-xi added depends on the pao type: type value 0 gives 6 or 5, ptHandCard gives 9
        // or 6 (the first value is for card numbers above 10), and any other type adds 3.
        bool isDa = (int)data.CardNo > 10;
        int add = 3;
        if ((int)data.PaoType == 0)
        {
          add = isDa ? 6 : 5;
        }
        else if (data.PaoType == TPaoType.ptHandCard)
        {
          add = isDa ? 9 : 6;
        }
        GameData.SelfTableHuXi += add;
      }
    }

    public void DisposeTiCard(TTiCard data, long receiveTimeTicks)
    {
      var seatType = ServerSeatIdxToViewIdx(data.SeatIndex);
      CardMove[] moves;
      // A Ti with type value 0 moves all four cards straight from the hand; any other type takes
      // one card from the seat's Out slot plus three more.
      if ((int)data.TiType == 0)
      {
        moves = new[] {
                    new CardMove(
                    src: CardAreaType.Hand,
                    srcIndex: (int)seatType,
                    cards: CardInfoFormater.Format(new[] { data.CardNo, data.CardNo, data.CardNo, data.CardNo }),
                    action: CardAction.Ti,
                    dest: CardAreaType.Out,
                    destIndex: (int)seatType
                    )
                };
      }
      else
      {
        moves = new CardMove[2];
        moves[0] = new CardMove(
          src: CardAreaType.Out,
          srcIndex: (int)seatType,
          cards: CardInfoFormater.Format(new[] { data.CardNo }),
          action: CardAction.Ti,
          dest: CardAreaType.Out,
          destIndex: (int)seatType
        );
        // Those three extra cards come from the hand for ttHand3 and from the Out area for the
        // other types.
        var src = (data.TiType == TTiType.ttHand3)
          ? CardAreaType.Hand : CardAreaType.Out;
        moves[1] = new CardMove(
          src: src,
          srcIndex: (int)seatType,
          cards: CardInfoFormater.Format(new[] { data.CardNo, data.CardNo, data.CardNo }),
          action: CardAction.Ti,
          dest: CardAreaType.Out,
          destIndex: (int)seatType
        );
      }
      HideActionSelectView();
      PushToView(
        new CardCmds(moves, isInGameHistroy)
      );
      ShowActionEffect((int)seatType, CardAction.Ti);

      PushToView(
        new CardCmds(
          src: CardAreaType.Out,
          srcIndex: (int)seatType,
          cards: CardInfoFormater.Format(new[] { data.CardNo, data.CardNo, data.CardNo, data.CardNo }),
          action: CardAction.Ti,
          dest: CardAreaType.Point,
          destIndex: (int)seatType,
          isHistory: isInGameHistroy
        )
      );

      // Local tally: a ttWei Ti adds 6; any other type adds 12 for a card number above 10 and 9
      // otherwise.
      if (data.SeatIndex == selfSeatIdx)
      {
        bool isDa = (int)data.CardNo > 10;
        int add = 6;
        if (data.TiType != TTiType.ttWei)
        {
          add = isDa ? 12 : 9;
        }
        GameData.SelfTableHuXi += add;
      }
    }

    public void DisposeEatCard(TEatCard data, long receiveTimeTicks)
    {
      var seatType = ServerSeatIdxToViewIdx(data.SeatIndex);

      // The first entry of EatTypeTree is the eat itself; it gives the three card numbers of the
      // sequence that includes the taken card.
      var cardNoList = CardHelper.EatTypeToCardList(data.CardNo, data.EatTypeTree[0]);
      // Removes the taken card from that list, leaving the cards that must come from the hand.
      var handNos = CardsAI.UnsetExcept(cardNoList, new[] { data.CardNo });
      var moves = new CardMove[2];
      moves[0] = new CardMove(
        src: CardAreaType.Out,
        srcIndex: viewIdxLastSeizeCard,
        cards: CardInfoFormater.Format(new[] { data.CardNo }),
        action: CardAction.Chi,
        dest: CardAreaType.Out,
        destIndex: (int)seatType
      );
      moves[1] = new CardMove(
        src: CardAreaType.Hand,
        srcIndex: (int)seatType,
        cards: CardInfoFormater.Format(handNos),
        action: CardAction.Chi,
        dest: CardAreaType.Out,
        destIndex: (int)seatType
      );
      HideActionSelectView();
      PushToView(
        new CardCmds(moves, isInGameHistroy)
      );
      ShowActionEffect((int)seatType, CardAction.Chi);
      // On the Point area the group is ordered with the taken card first.
      PushToView(
        new CardCmds(
          src: CardAreaType.Out,
          srcIndex: (int)seatType,
          cards: CardInfoFormater.Format(CardHelper.SetCardToFirst(cardNoList, data.CardNo)),
          action: CardAction.Chi,
          dest: CardAreaType.Point,
          destIndex: (int)seatType,
          isHistory: isInGameHistroy
        )
      );

      // Each further tree entry is a Bi: a whole three-card group moves from the hand through Out
      // to Point, with a Bi effect between the two steps.
      for (int i = 1; i < data.EatTypeTree.Length; i++)
      {
        cardNoList = CardHelper.EatTypeToCardList(data.CardNo, data.EatTypeTree[i]);
        cardNoList = CardHelper.SetCardToFirst(cardNoList, data.CardNo);

        moves = new[] {new CardMove(
          src: CardAreaType.Hand,
          srcIndex: (int)seatType,
          cards: CardInfoFormater.Format(cardNoList),
          action: CardAction.Bi,
          dest: CardAreaType.Out,
          destIndex: (int)seatType
          )
        };
        PushToView(
          new CardCmds(moves, isInGameHistroy)
        );

        ShowActionEffect((int)seatType, CardAction.Bi);

        PushToView(
          new CardCmds(
          src: CardAreaType.Out,
          srcIndex: (int)seatType,
          cards: CardInfoFormater.Format(cardNoList),
          action: CardAction.Chi,
          dest: CardAreaType.Point,
          destIndex: (int)seatType,
          isHistory: isInGameHistroy
          )
        );
      }

      if (data.SeatIndex == selfSeatIdx)
      {
        bool isDa = (int)data.CardNo > 10;
        // Every group in the tree is checked; a group adds hu-xi when it is et2710, or a head,
        // middle or trail group whose taken card is number 1, 2 or 3 in that position, adding 6
        // when the taken card's number is above 10 and 3 otherwise.
        foreach (var et in data.EatTypeTree)
        {
          if (et == TEatType.et2710 ||
            (et == TEatType.etHead &&
              ((data.CardNo == TScripCardNo.scDa_1 || data.CardNo == TScripCardNo.scXiao_1)) ||
            ((et == TEatType.etMiddle &&
              (data.CardNo == TScripCardNo.scDa_2 || data.CardNo == TScripCardNo.scXiao_2))) ||
            ((et == TEatType.etTrail &&
              (data.CardNo == TScripCardNo.scDa_3 || data.CardNo == TScripCardNo.scXiao_3)))))
          {
            GameData.SelfTableHuXi += isDa ? 6 : 3;
          }
        }
      }
    }

    public void DisposeDaCard(TDaCard data, long receiveTimeTicks)
    {
      // Tells the shared out-card hook that the seat has played; for the local seat, the
      // choose-hit state is cleared and the hand click handler is removed.
      OutCardHook(data.SeatIndex, false);
      if (data.SeatIndex == selfSeatIdx)
      {
        GameData.IsInChooseHit = false;
        PushToView(new CardSelectModel(CardAreaType.Hand, 0, null));//清除出牌状态
      }
      var seatType = ServerSeatIdxToViewIdx(data.SeatIndex);
      // A card played from the hand is shown face up in the seat's Out slot, becomes the latest
      // seized card, and starts a new countdown.
      if (data.IsHandCard)
      {
        ShowActionEffect((int)seatType, CardAction.Out, data.CardNo);

        viewIdxLastSeizeCard = (int)seatType;
        PushToView(
          new CardCmds(
            src: CardAreaType.Hand,
            srcIndex: (int)seatType,
            cards: CardInfoFormater.Format(new[] { data.CardNo }),
            action: CardAction.Out,
            dest: CardAreaType.Out,
            destIndex: (int)seatType,
            isHistory: isInGameHistroy)
        );

        if (!isInGameHistroy)
        {
          Components.App.AudioManager.PlayOneShot(AudioTag.SoundCollisionZp);
        }
        ShowCountDownProgressWithoutActiveSeat(GameData.BeginPlay.MsMaxPlayingCardTime / 1000f);
        return;
      }

      // Otherwise the card already lying in the seat's Out slot is moved to the seat's discard
      // area.
      PushToView(
        new CardCmds(
          src: CardAreaType.Out,
          srcIndex: (int)seatType,
          cards: CardInfoFormater.Format(new[] { data.CardNo }),
          action: CardAction.DisCard,
          dest: CardAreaType.Discard,
          destIndex: (int)seatType,
          isHistory: isInGameHistroy
        )
      );
    }

    public void didReceiveChooseHit(TChooseHit data, long receiveTimeTicks)
    {
      // A seat index of -1 is passed to the hook as a flag, and it also lets the local player pick
      // a card below.
      OutCardSelectHook(data.seatIndex, data.seatIndex == -1);
      // Only the local seat, or the -1 case, continues on to install a click handler.
      if ((data.seatIndex != selfSeatIdx) && (data.seatIndex != -1))
      {
        return;
      }
      GameData.IsInChooseHit = true;

      PushToView(new CardSelectModel(CardAreaType.Hand, 0,
        card =>
        {
          // Clicks are ignored once the card has been played or while the game is in delegate
          // mode.
          if (!GameData.IsInChooseHit || isInDelegate)
          {
            return;
          }
          // A card held three or more times in the hand cannot be played.
          if (IsKanTi((TScripCardNo)card, GameData.PlayerGameDatas[selfSeatIdx].HandCardNos))
          {
            return;
          }
          // Sends the hit with the action key from this prompt, so the server can match the reply
          // to the request.
          PushToCommRaw(PHZ.CombinationProtocol.HitCard(roomName, selfSeatIdx, (TScripCardNo)card, data.actionKey));
          UserReqOutCardHook();
        })
      );
    }

    bool IsKanTi(TScripCardNo card, List<TScripCardNo> handCards)
    {
      // Counts the copies of the card in the hand; 3 or 4 copies return true.
      return handCards.Count(x => x.Equals(card)) > 2;
    }

    public void ReceiveSelectAction(TSelectAction action, long receiveTimeTicks)
    {
      // Prompts appear only for the local seat, during live play, and when not in delegate mode.
      if (isInGameHistroy || action.SeatIndex != selfSeatIdx || isInDelegate)
      {
        return;
      }
      // The server's action time is replaced by the room's maximum play time.
      action.ActionTime = GameData.BeginPlay.MsMaxPlayingCardTime;
      // Remaining time is that limit minus the milliseconds since the message arrived; for example
      // 15000 - 2000 gives 13000 ms, which ends the bar 13 s after now on the unscaled clock.
      float remainTimeMs = action.ActionTime - SysImport.ticksRoundToMilliseconds(DateTime.Now.Ticks - action.ReceiveTimeTicks);
      // An expired prompt is dropped unless the message says the action stays possible at any
      // time.
      if (remainTimeMs <= 0 && !action.AlwaysCanAction)
      {
        return;
      }
      PushToView(new OperationBarModel(
        unscaledEndTime: remainTimeMs / 1000f + Time.unscaledTime,
        action.AlwaysCanAction,
        action.CanButt, action.CanWin, action.CanEat, action.CanCancel,
        op =>
        {
          switch (op)
          {
            case OperationBar.Operation.Eat:
              // Eat opens a second picker; its callback reads three eat types by index, so the
              // picker must return at least three entries, and the request is sent with this
              // prompt's action key.
              PushToView(new EataMatchModel(action.CardNo, action.EatTypeTree,
                eatTypes =>
                {
                  var t1 = eatTypes[0];
                  var t2 = eatTypes[1];
                  var t3 = eatTypes[2];
                  PushToCommRaw(PHZ.CombinationProtocol.EatCard(roomName, selfSeatIdx, action.CardNo, t1, t2, t3, action.ActionKey));
                  HideActionSelectView();
                }
              ));
              // Returns instead of breaking, so the operation bar stays open until the eat picker
              // finishes and hides both views itself.
              return;
            case OperationBar.Operation.Bump:
              PushToCommRaw(PHZ.CombinationProtocol.ButtCard(roomName, selfSeatIdx, action.CardNo, action.ActionKey));
              break;
            case OperationBar.Operation.Win:
              PushToCommRaw(PHZ.CombinationProtocol.WinCard(roomName, selfSeatIdx, action.CardNo, action.ActionKey));
              break;
            default:
              // Any other operation, such as cancel, sends a null-card reply to the server.
              PushToCommRaw(PHZ.CombinationProtocol.NullCard(roomName, selfSeatIdx, action.ActionKey));
              break;
          }

          HideActionSelectView();
        }
      ));
      ShowCountDownProgressWithoutActiveSeat(remainTimeMs / 1000f);
    }

    void ShowCountDownProgressWithoutActiveSeat(float remainTimeInSecond)
    {
      // All four per-seat expiry slots are -1, so no seat's timer is active and only the shared
      // remaining time shown when no seat is active is used.
      var model = new CountdownModel
      {
        expireTimeList = new float[] { -1f, -1f, -1f, -1f },
        clearWhenNotActiveSeat = false,
        remainTimeWhenNotActiveSeat = remainTimeInSecond,
        gameType = AppController.GameType,
        SeatModel = RoomCommDataBase.GetRoomSeatModel()
      };
      PushToView(model);
    }

    public void ReceiveSelectActionCancel(TSelectActionCancel data, long receiveTimeTicks)
    {
      if (data.SeatIndex != selfSeatIdx)
      {
        return;
      }
      HideActionSelectView();
    }

    void HideActionSelectView()
    {
      // Hides both the operation bar and the eat picker, since either may be open at the moment.
      PushToView(new OperationBarModel(false));
      PushToView(new EataMatchModel(false));
    }


    void ShowActionEffect(int viewIdx, CardAction action, ScripCardType.TScripCardNo cardNo = ScripCardType.TScripCardNo.scBack)
    {
      // The view index is cast straight to a seat type to find the player whose voice region and
      // avatar sex choose the effect's voice.
      var seat = (TSeatType)viewIdx;
      var voiceRegionId = m_CommDataBase.getPlayerInfoByTSeatType(seat).VoiceInfo.region.regionID;
      var sex = this.m_CommDataBase.getPlayerInfoByTSeatType(seat).AvatarSex;
      PushToView(
        new CardActionModel(viewIdx, action, isInGameHistroy,
          voiceRegionId,
          sex,
          cardNo,
          AppController.GameSign
        )
      );
    }

    public override void updateActivePlayer(TUpdateActivePlayerMsg msg, long receiveTimeTicks)
    {
      base.updateActivePlayer(msg, receiveTimeTicks);
      // The current hit turn is stored as a view seat for the rest of the room code.
      m_CommDataBase.currentHitTurnSeatType = ServerSeatIdxToViewIdx(msg.SeatIndex);
    }

    public override void didReceiveUpdateAllPlayerCountdown(TUpdateAllPlayerCountdownMsg msg, long receiveTimeTicks)
    {
      base.didReceiveUpdateAllPlayerCountdown(msg, receiveTimeTicks);
      var model = msg.ToViewModel(ServerSeatIdxToViewIdx, null);
      // Records which seat the countdown treats as active before the model is changed or dropped.
      m_CommDataBase.CurrentPokerCountdownSeatType = model.GetActiveSeatAndTime().seat;

      model.clearWhenNotActiveSeat = false;
      // If every seat has timed out, the model is not pushed and the countdown view stays as it
      // is.
      if (!model.GetActiveSeatAndTime().IsAllTimeOut)
      {
        PushToView(model);
      }
    }

    public override void didReceiveServerDelegate(TPlayerDelegateMsg msg, long receiveTimeTicks)
    {
      var player = m_CommDataBase.getPlayerInfoBySeatIdx(msg.SeatIndex);
      if (player != null)
      {
        // Updates the delegate flag of any seat that is found; for the local seat, dragging and
        // the delegate overlay follow the new state.
        player.m_IsInSvrDelegate = msg.IsDelegate;
      }
      if (msg.SeatIndex == selfSeatIdx)
      {
        PushToView(new CardDragModel(CardAreaType.Hand, 0, !isInDelegate));
        GAImportRoom.DelegatePlaying(msg.IsDelegate);
        PushToView(new DelegatePlayingModel(msg.IsDelegate,
          (int)ServerSeatIdxToViewIdx(msg.SeatIndex),
          () => PushToComm(new TRequestDelegateMsg() { RoomName = this.m_CommDataBase.m_RoomName, SeatIndex = this.m_CommDataBase.m_SeatIdx, IsDelegate = false })
        ));
      }
      UpdatePlayerStatusFlags();
    }

    public void DisposeTableHuXi(TTableHuXi msg, long receiveTimeTicks)
    {
      // The server's count is stored for every seat, but the local seat's label shows the tally
      // built from the meld handlers.
      GameData[msg.SeatIndex].TableHuXi = msg.HuXiCount;
      if (msg.SeatIndex == selfSeatIdx)
      {
        msg.HuXiCount = GameData.SelfTableHuXi;
      }
      var seatType = ServerSeatIdxToViewIdx(msg.SeatIndex);
      PushToView(new PlayerScoreModel((int)seatType, msg.HuXiCount));
    }

    public void DisposeWinMingTang(TWinMingTang data, long receiveTimeTicks)
    {
      GameData.WinMingTang = data;
    }

    public void DisposeShengCard(TShengCards data, long receiveTimeTicks)
    {
      // Replaces the stored base cards with the message's list; the game-over animation shows them
      // if there are any.
      this.GameData.BaseCardNos.Clear();
      this.GameData.BaseCardNos.AddRange(data.CardNos);
    }

    public void DisposeWinCard(TWinCard data, long receiveTimeTicks)
    {
      // The fan-pao view index stays -1 unless the "HasFanPao" config is on and the win counts as
      // fan-pao for three players.
      data.FanPaoViewIndex = -1;
      if (Configs.getPrivateConfig("HasFanPao") == "true")
      {
        var idx = (int)data.FanPaoSeatIndex;
        if (data.isFanPao(3))
        {
          data.FanPaoViewIndex = (int)ServerSeatIdxToViewIdx(idx);
        }
      }
      GameData.WindCard = data;
    }

    public void DisposeHandCard(THandCard data, long receiveTimeTicks)
    {
      // Rebuilds the seat's stored hand from the message, for use in the end-of-hand reveal.
      var pl = GameData.PlayerGameDatas[data.SeatIndex];
      pl.ClearHandCard();
      pl.AddHandCardNos(data.CardNos);
    }

    public void DisposeHandWeiCard(THandWeiCard data, long receiveTimeTicks)
    {
      GameData.PlayerGameDatas[data.SeatIndex].HandWeiCard = data;
    }

    public void DisposeHandTiCard(THandTiCard data, long receiveTimeTicks)
    {
      GameData.PlayerGameDatas[data.SeatIndex].HandTiCard = data;
    }

    public void Receive(TFanXing data, long time)
    {
      // Each message is appended; during live play the local money display is frozen at the bottom
      // seat's current chips, with a timeout of 20.
      GameData.FanXing.Add(data);
      if (!isInGameHistroy && !AppController.Instance.IsReplay)
      {
        PushToView(new FreezeSelfMoneyView.Model { freeze = true, money = m_CommDataBase.getPlayerInfoByTSeatType(TSeatType.stBottom).m_Chip, timeout = 20 }, false);
      }
    }

    public void Receive(TFanXingMoney data, long time)
    {
      // Stores a copy whose seat indexes are view seats, then applies each money change to the
      // player found by the original server seat.
      GameData.FanXingMoney = new TFanXingMoney
      {
        datas = Array.ConvertAll(data.datas, d => new TFanXingMoney.Data
        {
          SeatIndex = (int)ServerSeatIdxToViewIdx(d.SeatIndex),
          Money = d.Money
        })
      };
      foreach (var d in data.datas)
      {
        m_CommDataBase.getPlayerInfoBySeatIdx(d.SeatIndex)?.ChangeWuxingInGame(d.Money);
      }
    }

    public void DisposeWinPaiXing(TWinPaiXing data, long receiveTimeTicks)
    {
      // End of a hand with a winner: countdowns, prompts, the delegate overlay and the seat
      // animations are reset before the game-over view is built.
      GameData.WinPaiXing = data;

      ResetCountdown();
      HideActionSelectView();
      PushToView(new DelegatePlayingModel(false, 0, null));
      PushToView(new CardIntoHandViewModel
      {
        Reset = true,
        applySeats = new TSeatType[] { TSeatType.stRight, TSeatType.stTop }
      });
      PushToView(new RandomAnimPlayerModel { Reset = true });

      // The game-over view uses the winner's view seat and voice region; its completion callback
      // marks the result as done and tries to finish the game.
      var seat = ServerSeatIdxToViewIdx(GameData.WindCard.SeatIndex);
      var voiceRegionId = m_CommDataBase.getPlayerInfoByTSeatType(seat).VoiceInfo.region.regionID;
      var model = new ZiPaiGameOverModel((int)seat, voiceRegionId, GameData, () =>
      {
        isGameResultDone = true;
        FinishGameIfCan();
      });
      // Choosing the next game from the result view sets the ignore-balance and quick-queue flags,
      // which FinishGameIfCan reads once the balance has also arrived.
      model.NextGameModel = m_CommDataBase.GetNextGameModel(true, nextGame =>
      {
        isNeedIgnoreBalance = true;
        isQuickQueue = nextGame;
      }, true);

      // The view calls ShowCardWhenGameover with its card manager to build the reveal animation.
      model.showCard = ShowCardWhenGameover;
      PushToView(model);
      if (!isInGameHistroy)
      {
        Components.App.AudioManager.PlayOneShot(AudioTag.SoundHu);
      }
    }

    public void DisposeWinNone(TWinNone data, long receiveTimeTicks)
    {
      // No one won: the simple balance is cleared and the result view gets seat -1 and no game
      // data.
      m_CommDataBase.m_BalanceSimpleModel = null;

      ResetCountdown();
      HideActionSelectView();
      PushToView(new DelegatePlayingModel(false, 0, null));
      PushToView(new CardIntoHandViewModel
      {
        Reset = true,
        applySeats = new TSeatType[] { TSeatType.stRight, TSeatType.stTop }
      });
      PushToView(new RandomAnimPlayerModel { Reset = true });
      var voiceRegionId = m_CommDataBase.GetVoiceInfo(m_CommDataBase.m_SeatIdx).region.regionID;
      var model = new ZiPaiGameOverModel(-1, voiceRegionId, null, GameFinish);
      // Here the next-game choice acts at once, starting a quick game or finishing, without
      // waiting for a balance message.
      model.NextGameModel = m_CommDataBase.GetNextGameModel(true, queueNext =>
      {
        if (queueNext)
        {
          FastStartNextGame();
        }
        else
        {
          GameFinish();
        }
      }, false);
      PushToView(model);
    }
    #endregion

    /// <summary>
    /// Looks for a group of exactly count cards whose first card has the given value; if none is
    /// found and face-down cards are allowed, a group whose first card has value 0 also matches.
    /// </summary>
    bool Find(System.Collections.Generic.Dictionary<int, List<ICardObject>>.ValueCollection cardLists,
      int value, int count, bool canUseCardBack)
    {
      foreach (var cardList in cardLists)
      {
        if (cardList.Count == count && cardList[0].Value == value)
        {
          return true;
        }
      }

      if (canUseCardBack)
      {
        foreach (var cardList in cardLists)
        {
          if (cardList.Count == count && cardList[0].Value == 0)
          {
            return true;
          }
        }
      }

      return false;
    }

    ZiPaiGameOverCardAnim ShowCardWhenGameover(Components.Card.CardManager cardManager)
    {
      // Builds the reveal steps that the game-over view plays: how the winning cards reach the Win
      // area, the revealed hands and the base cards.
      var anim = new ZiPaiGameOverCardAnim();
      var winCard = GameData.WindCard;
      var seatType = ServerSeatIdxToViewIdx(winCard.SeatIndex);
      var cardNo = winCard.CardNo;
      var immediate = false;
      var endArea = CardAreaType.Win;
      var endSeatId = seatType;
      switch (winCard.HuType)
      {
        case THuType.htNormal:
        case THuType.htTianHu:
          {
            // For normal and heavenly wins, the last dealt card is moved from Out slot 3 into the
            // winner's hand when the stored record still has a seat index of zero or more.
            if (GameData.DealCardLast.SeatIndex >= 0)
            {
              anim.dealLastCard = new CardCmds(
                src: CardAreaType.Out,
                srcIndex: 3,
                cards: CardInfoFormater.Format(new[] { GameData.DealCardLast.CardNo }),
                action: CardAction.Deal,
                dest: CardAreaType.Hand,
                destIndex: (int)seatType,
                isHistory: immediate
              );
            }

            // Set after the deal command is built, so that command stays animated while the later
            // hand-to-win steps are skipped.
            immediate = true;
          }
          break;
        // Ti and Wei wins move the winner's existing four or three matching cards from Point to
        // Win.
        case THuType.htTi:
          {
            anim.showWinCardFromPoint = new CardCmds(
              src: CardAreaType.Point,
              srcIndex: (int)seatType,
              cards: CardInfoFormater.Format(new[] { cardNo, cardNo, cardNo, cardNo }),
              action: CardAction.Win,
              dest: endArea,
              destIndex: (int)endSeatId,
              isHistory: immediate
            );
          }
          break;
        case THuType.htWei:
          {
            anim.showWinCardFromPoint = new CardCmds(
              src: CardAreaType.Point,
              srcIndex: (int)seatType,
              cards: CardInfoFormater.Format(new[] { cardNo, cardNo, cardNo }),
              action: CardAction.Win,
              dest: endArea,
              destIndex: (int)endSeatId,
              isHistory: immediate
            );
          }
          break;
        case THuType.htPao:
        case THuType.htButtPao:
        case THuType.htWeiPao:
          {
            // For pao wins the Point cards are grouped by groupId so that whole groups can be
            // matched by value and size.
            var cardsInPoint = cardManager.GetCardArea(CardAreaType.Point, (int)seatType).Cards;
            var groups = new Dictionary<int, List<ICardObject>>();
            foreach (var item in cardsInPoint)
            {
              var id = item.ValueInCards.groupId;
              if (!groups.ContainsKey(id))
              {
                groups.Add(id, new List<ICardObject>());
              }
              groups[id].Add(item);
            }
            // A four-card group wins from Point alone; otherwise a three-card group plus the card
            // in the last-seize Out slot is used; face-down groups are accepted only for seats
            // other than the bottom seat.
            if (Find(groups.Values, (int)cardNo, 4, seatType != TSeatType.stBottom))
            {
              anim.showWinCardFromPoint = new CardCmds(
                  src: CardAreaType.Point,
                  srcIndex: (int)seatType,
                  cards: CardInfoFormater.Format(new[] { cardNo, cardNo, cardNo, cardNo }),
                  action: CardAction.Win,
                  dest: endArea,
                  destIndex: (int)endSeatId,
                  isHistory: immediate
                );
            }
            // 3张的情况下, !=bottom的情况下，可以用王当3张
            else if (Find(groups.Values, (int)cardNo, 3, seatType != TSeatType.stBottom))
            {
              //吃胡别的玩家出的牌
              anim.showWinCardFromPoint = new CardCmds(
                src: CardAreaType.Point,
                srcIndex: (int)seatType,
                cards: CardInfoFormater.Format(new[] { cardNo, cardNo, cardNo }),
                action: CardAction.Win,
                dest: endArea,
                destIndex: (int)endSeatId,
                isHistory: immediate
              );
              anim.showWinCardFromOut = new CardCmds(
                src: CardAreaType.Out,
                srcIndex: viewIdxLastSeizeCard,
                cards: CardInfoFormater.Format(new[] { cardNo }),
                action: CardAction.Win,
                dest: endArea,
                destIndex: (int)endSeatId,
                isHistory: immediate
              );
            }
          }
          break;
      }

      var point = CardAreaType.HandShow;

      // When no earlier case has produced the winning cards, the rest of the hu group is taken
      // from the shown hand and the winning card from the last-seize Out slot.
      if (!immediate && anim.showWinCardFromPoint == null)
      {
        //根据胡的牌型，将没有的牌挪过来
        var cardNos = CardHelper.HuTypeToCardList(cardNo, winCard.HuType);
        cardNos = CardsAI.UnsetExcept(cardNos, new[] { cardNo });

        anim.showWinCardFromHand = new CardCmds(
          src: point,
          srcIndex: (int)seatType,
          cards: CardInfoFormater.Format(cardNos),
          action: CardAction.Win,
          dest: endArea,
          destIndex: (int)endSeatId,
          isHistory: immediate
        );
        anim.showWinCardFromOut = new CardCmds(
          src: CardAreaType.Out,
          srcIndex: viewIdxLastSeizeCard,
          cards: CardInfoFormater.Format(new[] { cardNo }),
          action: CardAction.Win,
          dest: endArea,
          destIndex: (int)endSeatId,
          isHistory: immediate
        );
      }

      bool showOtherPlayerHandcard = true;
      try
      {
        // The dynamic config can hide other players' hands at balance for this server game type;
        // if the lookup throws, the error is logged and hands are shown.
        showOtherPlayerHandcard = !Components.App.database.DynamicConfig.GetIn<bool>(new[] { "balance-hide-other-hands", Components.App.database.ServerGameType.ToServerBindName() });
      }
      catch (Exception e)
      {
        DebugWrapper.LogException(e);
      }
      var moves = new List<CardMove>();
      for (int i = 0; i < 3; i++)
      {
        var item = GameData[i];
        var seat = ServerSeatIdxToViewIdx(i);
        // The bottom seat's hand is always revealed; with cards: null the move carries no card
        // list, while other seats reveal their stored hand if it is not empty.
        if (showOtherPlayerHandcard || seat == TSeatType.stBottom)
        {
          if (seat == TSeatType.stBottom)
          {
            moves.Add(new CardMove(
              src: CardAreaType.Hand,
              srcIndex: (int)seat,
              cards: null,
              action: CardAction.Show,
              dest: point,
              destIndex: (int)seat
            ));
          }
          else if (item.HandCardNos != null && item.HandCardNos.Count > 0)
          {
            moves.Add(new CardMove(
              src: CardAreaType.Hand,
              srcIndex: (int)seat,
              cards: CardInfoFormater.Format(item.HandCardNos),
              action: CardAction.Show,
              dest: point,
              destIndex: (int)seat
            ));
          }
          // For other seats, hidden Wei triples and Ti quads from the hand are shown in place on
          // the Point area, one move per card number.
          if (seat != TSeatType.stBottom)
          {
            if (!item.HandWeiCard.CardNos.IsNullOrEmpty())
            {
              foreach (var no in item.HandWeiCard.CardNos)
              {
                moves.Add(new CardMove(
                  src: CardAreaType.Point,
                  srcIndex: (int)seat,
                  cards: CardInfoFormater.Format(new[] { no, no, no }),
                  action: CardAction.Show,
                  dest: CardAreaType.Point,
                  destIndex: (int)seat
                ));
              }
            }
            if (!item.HandTiCard.CardNos.IsNullOrEmpty())
            {
              foreach (var no in item.HandTiCard.CardNos)
              {
                moves.Add(new CardMove(
                  src: CardAreaType.Point,
                  srcIndex: (int)seat,
                  cards: CardInfoFormater.Format(new[] { no, no, no, no }),
                  action: CardAction.Show,
                  dest: CardAreaType.Point,
                  destIndex: (int)seat
                ));
              }
            }
          }
        }
      }

      anim.showHandCard = new CardCmds(moves.ToArray(), isInGameHistroy);

      // Base cards are added as a separate step only when the stored list is not empty.
      if (GameData.BaseCardNos.Count > 0)
      {
        anim.showBaseCard = new CardCmds(
          src: CardAreaType.Init,
          srcIndex: 0,
          cards: CardInfoFormater.Format(GameData.BaseCardNos),
          action: CardAction.Show,
          dest: CardAreaType.Base,
          destIndex: 0,
          isHistory: isInGameHistroy
        );
      }
      return anim;
    }

    public void DisposeFenDing(TFenDing data, long receiveTimeTicks)
    {
      GameData.FenDing = data;
    }

    public void DisposeChangeMoney(TGameWinMoneyInfoMsg data, long receiveTimeTicks)
    {
      // Money changes are taken in message order, position i being server seat i.
      for (int i = 0; i < data.moneyInfos.Length; i++)
      {
        GameData[i].ChangeMoney = (int)data.moneyInfos[i];
      }
    }

    public override long GetSelfWinWuxing()
    {
      return GameData[m_CommDataBase.m_SeatIdx].ChangeMoney;
    }

    public override void didReceiveGameTax(TGameTaxMsg msg, long receiveTimeTicks)
    {
      base.didReceiveGameTax(msg, receiveTimeTicks);
      GameData.Tax = msg.Tax;
    }

    /// <summary>
    /// Gates the end-of-hand flow: the first two mark the result view and the balance message as
    /// done, the last two hold the player's next-game choice; all four are reset once the flow has
    /// run.
    /// </summary>
    bool isGameResultDone = false;
    bool isBalanceMsgDone = false;
    bool isNeedIgnoreBalance = false;
    bool isQuickQueue = false;
    public void didReceivedBalance(TGameBalanceMsg msg, long receiveTimeTicks)
    {
      RecordGameTime();

      // The balance message may arrive before or after the result view finishes; FinishGameIfCan
      // continues only once both flags are set.
      isBalanceMsgDone = true;

      SaveBalanceSimpleModel();

      FinishGameIfCan();
    }

    private void SaveBalanceSimpleModel()
    {
      m_CommDataBase.m_BalanceSimpleModel = new BalanceSimpleModel
      {
        unitName = WinCountUnitName,
        multiple = GetWinCount(selfSeatIdx),
        moneyChange = GameData[selfSeatIdx].ChangeMoney,
        isWinner = (GameData.WindCard.SeatIndex == selfSeatIdx),
      };
    }

    private bool isBYZP => AppController.GameSign == "3DBYZP";

    private void ShowMingTangView()
    {
      // In the 3DBYZP game the shown total is the name-bonus bet count divided by the room
      // multiple, for example 30 / 3 = 10; other games use FinalTunCount.
      var totalTunCount = GameData.FinalTunCount;
      if (isBYZP)
      {
        var bzypMultiple = m_CommDataBase.serverInfo.m_Multiple;
        totalTunCount = GameData.WinMingTang.TotalBetCount / (int)bzypMultiple;
      }

      int idx = GameData.WindCard.SeatIndex;
      var msg = new PHZ.TPHZWinBalanceMsg()
      {
        WinIdx = (int)ServerSeatIdxToViewIdx(GameData.WindCard.SeatIndex),
        WinPlayer = m_CommDataBase.getPlayerInfoBySeatIdx(GameData.WindCard.SeatIndex),
        playerModel = m_CommDataBase.GetPlayerModel(idx, PlayerModel.Status.Joined),
        GameData = GameData,
        ShowZiMoFlag = !isBYZP,
        TotalWinCount = totalTunCount,
        Unit = isBYZP ? "舵" : "囤"
      };

      // The winner's won chips are set before forceWuxing is read, so the model shows the money
      // the winner had before this hand.
      var winner = m_CommDataBase.getPlayerInfoBySeatIdx(idx);
      winner.m_WonChip = GameData[idx].ChangeMoney;
      msg.playerModel.forceWuxing = winner.MakeInfoChangesModel(m_CommDataBase.SeatIndexToSeatType(idx)).oldMoney;

      var mySit = idx == selfSeatIdx;
      // Reaching the configured threshold for the current game marks a big win and records the
      // winner's server seat for the second balance.
      var isBigWin = totalTunCount >= Configs.GetBigWinThreshold(AppController.GameSign);
      bigWinSeatIndex = null;
      if (isBigWin)
      {
        bigWinSeatIndex = GameData.WindCard.SeatIndex;
      }

      bool isFanPao = false;
      // 判断胡牌的时候是否计算截胡
      if (isBigWin)
      {
        // For a big win that is not the local player's, the local player is first treated as
        // fan-pao; with "HasFanPao" on, a real fan-pao by another seat clears that again.
        isFanPao = !mySit;
        if (Configs.getPrivateConfigBool("HasFanPao"))
        {
          bool isRealFan = GameData.WindCard.isFanPao(TOnlineGameInfos.instance().minPlayerCount);
          if (Configs.getPrivateConfigBool("checkFanPaoFromMingtang"))
          {
            isRealFan &= GameData.WinMingTang.ContainsMingTang("DianPao"); //判断是否点破
          }
          if (isRealFan && this.selfSeatIdx != GameData.WindCard.FanPaoSeatIndex)
          {
            isFanPao = false;
          }
        }
      }

      // The win view is shown when the local player won, is treated as fan-pao, or the game is not
      // 3DBYZP; sharing is offered only for the local player's big win, and closing the view opens
      // the second balance.
      if (mySit || isFanPao || !isBYZP)
      {
        shareCtrler.Init(PushToView);
        shareCtrler.CanShare = mySit && isBigWin;
        PushToView(new ZiPaiWinBalanceModel(
          msg,
          shareCtrler.WrapWaitShareDone(() =>
          {
            PushToView(new ZiPaiWinBalanceModel(false));
            ShowBalanceView();
          })
          , null, isBigWin
        ));
        OnShowBalance1();
        return;
      }

      ShowBalanceView();
    }

    private void ShowBalanceView()
    {
      PushToView(new FreezeSelfMoneyView.Model { freeze = false });
      PushToView(new GameIntroModel(GameIntroModel.State.Balance, false));
      PushToView(BuildBalance2Model(shareCtrler));
      OnShowBalance2();
    }

    /// <summary>
    /// 该游戏 有的话，计算分算法会有变化。
    /// </summary>
    private bool IsHasPao()
    {
      // Pao counts when the win-card record reports fan-pao for the minimum player count, and,
      // with "checkFanPaoFromMingtang" on, when the name bonuses also include "DianPao".
      bool isRealFan = GameData.WindCard.isFanPao(GameBase.TOnlineGameInfos.instance().minPlayerCount);
      if (Configs.getPrivateConfigBool("checkFanPaoFromMingtang"))
      {
        isRealFan &= GameData.WinMingTang.ContainsMingTang("DianPao"); //判断是否点破
      }
      return isRealFan;
    }

    protected override List<PlayerBalanceSecondModel> getPlayerBalanceSecondModels()
    {
      var playerCount = TOnlineGameInfos.instance().minPlayerCount;
      var playerBalanceSecondModels = new List<PlayerBalanceSecondModel>();
      // The pao check is made once and passed to every seat's model.
      bool isHasPao = IsHasPao();

      for (int i = 0; i < playerCount; i++)
      {
        // Seat types 0 to minPlayerCount-1 are used as view seats and mapped back to server seats
        // inside the single-seat builder.
        var playerBalanceSecondModel = GetSinglePlayerBalanceSecondModel((TSeatType)i, isHasPao);
        playerBalanceSecondModels.Add(playerBalanceSecondModel);
      }
      return playerBalanceSecondModels;
    }

    PlayerBalanceSecondModel GetSinglePlayerBalanceSecondModel(TSeatType playerSeatType, bool hasPao)
    {
      var playerBalanceSecondModel = new PlayerBalanceSecondModel();
      playerBalanceSecondModel.seat = playerSeatType;
      var playerServerSeatId = GameImport.getMapSeatIdx(selfSeatIdx, playerSeatType);
      var player = m_CommDataBase.getPlayerInfoBySeatIdx(playerServerSeatId);
      if (player != null)
      {
        // The seat's money change for this hand becomes its won chips; a change of 0 marks the
        // seat as a draw.
        long remainMoney = GameData[playerServerSeatId].ChangeMoney;
        player.m_WonChip = remainMoney;
        if (remainMoney == 0)
        {
          playerBalanceSecondModel.isDraw = true;
        }

        playerBalanceSecondModel.playerModelBeforeBalance = m_CommDataBase.GetPlayerModel(playerServerSeatId, PlayerModel.Status.Joined);
        playerBalanceSecondModel.playerInfoChangesModel = player.MakeInfoChangesModel(m_CommDataBase.SeatIndexToSeatType(playerServerSeatId));
        if(playerBalanceSecondModel.playerModelBeforeBalance.info != null){
        	// Shows the money before the balance: the current wuxing minus this hand's change, for
        	// example 500 - 120 = 380.
        	playerBalanceSecondModel.playerModelBeforeBalance.forceWuxing = playerBalanceSecondModel.playerModelBeforeBalance.info.UserInfo.wuxing - playerBalanceSecondModel.playerInfoChangesModel.moneyChange;
    	}
    }
      
      // Requires bigWinSeatIndex to be set, since GetValueOrDefault alone would match server seat
      // 0 when it is null.
      bool isBigWin = playerServerSeatId == bigWinSeatIndex.GetValueOrDefault() && bigWinSeatIndex != null;
      playerBalanceSecondModel.isWon = GameData.WinSeatIndex == playerServerSeatId;
      playerBalanceSecondModel.isBigWin = isBigWin;
      if (isBigWin)
      {
        playerBalanceSecondModel.playerFlagDatas.Add(new PlayerFlagData(PlayerFlag.BigWin));
      }

      if (m_CommDataBase.m_MakerSeatIdx == playerServerSeatId)
      {
        playerBalanceSecondModel.playerFlagDatas.Add(new PlayerFlagData(PlayerFlag.Banker));
      }

      // The fan-pao flag is added only in 3DBYZP, when pao counts and this seat is the fan-pao
      // seat.
      if (hasPao)
      {
        if ((GameData.WindCard.FanPaoSeatIndex == playerServerSeatId) && isBYZP)
        {
          playerBalanceSecondModel.playerFlagDatas.Add(new PlayerFlagData(PlayerFlag.FanPao));
        }
      }
      playerBalanceSecondModel.balanceItems.Add(new BalanceItem(WinCountUnitName, GetWinCount(playerServerSeatId)));
      return playerBalanceSecondModel;
    }

    private long GetWinCount(int seatIdx)
    {
      bool isWinner = GameData.WinSeatIndex == seatIdx;
      // The winner gets twice the tun count and each loser loses it, so three seats add up to
      // zero; for example 10 tun gives +20, -10, -10.
      long winCount = isWinner ? GameData.FinalTunCount * 2 : -GameData.FinalTunCount;
      int fanPaoSeatIdx = GameData.WindCard.FanPaoSeatIndex;
      bool hasPao = IsHasPao();

      // With "HasFanPao" on, the count is divided by the room multiple (multiple 2 gives +10 /
      // -5); if pao counts, the winner's share is halved to +5, the fan-pao seat keeps -5, and the
      // other loser gets 0, so the total is still zero; integer division truncates.
      if (Configs.getPrivateConfigBool("HasFanPao"))
      {
        winCount /= (int)m_CommDataBase.serverInfo.m_Multiple;
        if (hasPao)
        {
          if (isWinner)
          {
            winCount /= 2;
          }
          else if (fanPaoSeatIdx != seatIdx)
          {
            winCount = 0;
          }
        }
      }
      return winCount;
    }

    private void FinishGameIfCan()
    {
      // Runs only after both the result view and the balance message are done; if the player
      // already chose a next game, the balance views are skipped.
      if (isGameResultDone && isBalanceMsgDone)
      {
        if (isNeedIgnoreBalance)
        {
          if (isQuickQueue)
          {
            FastStartNextGame();
          }
          else
          {
            GameFinish();
            PushToView(new FreezeSelfMoneyView.Model { freeze = false });
          }
          GAImportRoom.NextGameInGameResult();
        }
        else
        {
          ShowMingTangView();
        }
        // All four flags are cleared so the next hand starts the gate again.
        isNeedIgnoreBalance = false;
        isQuickQueue = false;
        isGameResultDone = false;
        isBalanceMsgDone = false;
      }
    }

    protected override void FastStartNextGame()
    {
      base.FastStartNextGame();
      // A quick start also unfreezes the money display frozen by the fan-xing message.
      PushToView(new FreezeSelfMoneyView.Model { freeze = false });
    }

    protected override void ResetGameView()
    {
      // Clears all card areas and countdowns, then sets each of the three seat score labels to 0.
      PushToView(new CardCmds() { reset = true });
      ResetCountdown();
      for (int i = 0; i < playerCount; i++)
      {
        PushToView(new PlayerScoreModel(i, 0));
      }
    }

    public override void restartGame()
    {
      base.restartGame();
      // Clears the per-hand game data after the base class has restarted.
      if (GameData != null)
      {
        GameData.Restart();
      }
    }

    protected override string UrgeTrashTalkId()
    {
      // The 3DBYZP game uses its own trash-talk id; other games use the base one.
      if (AppController.GameSign == "3DBYZP")
      {
        return "8";
      }
      return base.UrgeTrashTalkId();
    }

    protected override string ReplayTrashTalkId()
    {
      if (AppController.GameSign == "3DBYZP")
      {
        // Same game check as UrgeTrashTalkId, with a separate id for replays.
        return "9";
      }
      return base.ReplayTrashTalkId();
    }
  }
}
