/*
 * Message structs and enums for a card game on the "game.pdk" channel: dealing, marker cards,
 * played cards and bombs, remaining counts, round and game completion, and money settlement. Card
 * data uses ChinesePokerAI.TCardNo from PokerGames.BT.Script. ShowCardCountModel passes "game"
 * positionally and sets Channel, while every other message passes "game.pdk" as the second
 * positional argument.
 */
using System;
using GameBase;
using PokerGames.BT.Script;
using UnityEngine;

namespace PDK
{
    [Serializable]
    public enum ActionType
    {
        /// <summary>
        /// None is -1, so a default ActionType is SpadeTwo (0), not None.
        /// </summary>
        None = -1,
        SpadeTwo = 0,
        Airplane = 1,
        Bomb = 2,
        LastOutCards = 3,
    }

    [EventQueueMessage("", "game", Channel = "game.pdk")]
    public struct ShowCardCountModel
    {
        /// <summary>
        /// When reset is true, the message is marked as a reset; the count and multiple fields stay
        /// plain ints either way.
        /// </summary>
        public bool reset;
        public TSeatType Seat;
        public int CardCount;
        public int Multiple;
    }

    [EventQueueMessage("", "game.pdk")]
    public struct TBaoPaiMsg
    {
        public int seatIdx;
    }

    [EventQueueMessage("", "game.pdk")]
    public struct TBombFanMsg
    {
        public int[] fans;
        /// <summary>
        /// The fans array comes paired with a final flag, so a receiver can tell a last update
        /// apart from an intermediate one.
        /// </summary>
        public bool final;
    }

    [EventQueueMessage("", "game.pdk")]
    public struct TContinuouslyDealerMsg
    {
        public int SeatIndex;
        public int DealerTimes;
    }

    [EventQueueMessage("", "game.pdk")]
    public struct TDealedCardsCompletionInfo
    {
        public ChinesePokerAI.TCardNo markerCard;
        /// <summary>
        /// The marker card's owner seat and its index travel together with the card, so receivers
        /// do not have to search the hands.
        /// </summary>
        public int markerCardOwnerSeatIdx;
        public int markerCardIndex;
    }

    [EventQueueMessage("", "game.pdk")]
    public struct TDealedCardsMsg
    {
        public int seatIdx;
        public ChinesePokerAI.TCardNo[] cards;
    }

    [EventQueueMessage("", "game.pdk")]
    public struct TGameCompletionInfos
    {
        public int winnerIdx;
        public WinFanInfo[] winFanInfos;
    }

    [EventQueueMessage("", "game.pdk")]
    public struct TMarkerCardMsg
    {
        public ChinesePokerAI.TCardNo marderCard;
    }

    [EventQueueMessage("", "game.pdk")]
    public struct TPlayedCardsMsg
    {
        public int seatIdx;
        public ChinesePokerAI.TCardNo[] cards;
        public ChinesePokerAI.TCardCombination comb;
        /// <summary>
        /// isBombSucc and bombTarget arrive together with the played cards, so one message
        /// describes both the play and its bomb outcome.
        /// </summary>
        public bool isBombSucc;
        public int bombTarget;
    }

    [EventQueueMessage("", "game.pdk")]
    public struct TRemainCardsCountMsg
    {
        public int seatIdx;
        public int remainCount;
        /// <summary>
        /// The count comes with a flag recording whether it has already been shown.
        /// </summary>
        public bool hasShownRemainCount;
    }

    [EventQueueMessage("", "game.pdk")]
    public struct TRemainCardsMsg
    {
        public int seatIdx;
        public ChinesePokerAI.TCardNo[] cards;
    }

    [EventQueueMessage("", "game.pdk")]
    public struct TRequestOutCardMsg
    {
        public string RoomName;
        public int SeatIndex;
        public ChinesePokerAI.TCardNo[] Cards;
    }

    [EventQueueMessage("", "game.pdk")]
    public struct TRequestPlayCardsMsg
    {
        public int seatIdx;
        public bool isFirstPlaying;
        /// <summary>
        /// Must-hit cards and combinations arrive as strings, unlike the TCardNo arrays in other
        /// messages, so receivers must parse them.
        /// </summary>
        public string mustHitCardsStr;
        public string combinationsStr;
        /// <summary>
        /// A separate bool, independent of isFirstPlaying; both can be true in the same message.
        /// </summary>
        public bool mustOutSpade3;
    }

    [EventQueueMessage("", "game.pdk")]
    public struct TRoundCompletionInfo
    {
        public int winnerSeatIdx;
        public bool isGameOver;
    }

    [EventQueueMessage("", "game.pdk")]
    public struct TXiaYuMoneyInfo
    {
        public int seatIndex;
        public int money;
    }

    [EventQueueMessage("", "game.pdk")]
    public struct TXiaYuMsg
    {
        /// <summary>
        /// An array field, so copies of the message share the same TXiaYuMoneyInfo elements; the
        /// winner index and tax travel alongside it.
        /// </summary>
        public TXiaYuMoneyInfo[] moneyInfos;
        public int winnerIndex;
        public int tax;
    }

    [Serializable]
    public struct TextNumColor
    {
        /// <summary>
        /// Three colors for one number text, one for each of the main, top and bottom parts.
        /// </summary>
        public Color MainColor;
        public Color TopColor;
        public Color BottomColor;
    }
}
