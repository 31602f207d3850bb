/*
 * Action messages on the "game.phz" channel. Each names the acting seat and, where needed, a
 * ScripCardType card number, action type or eat tree. TSelectAction gathers the offered choices,
 * an action key and timing values, and TSelectActionCancel and TChooseHit refer back to an action
 * key.
 */
using System.Collections.Generic;
using PDK;
using GameBase;
using DG.Tweening;

namespace PHZ
{
    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TBaKuai
    {
        public int SeatIndex;
        public bool IsBaKuai;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TButtCard
    {
        public int SeatIndex;
        /// <summary>
        /// A single card number, unlike the CardNos arrays in THandTiCard and THandWeiCard.
        /// </summary>
        public ScripCardType.TScripCardNo CardNo;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TChooseHit
    {
        public int actionKey;
        public int seatIndex;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TEatCard
    {
        public int SeatIndex;
        public ScripCardType.TScripCardNo CardNo;
        /// <summary>
        /// A flat array of eat types, unlike the array of lists in TSelectAction.
        /// </summary>
        public ScripCardType.TEatType[] EatTypeTree;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct THandTiCard
    {
        public int SeatIndex;
        public ScripCardType.TScripCardNo[] CardNos;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct THandWeiCard
    {
        public int SeatIndex;
        public ScripCardType.TScripCardNo[] CardNos;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TPaoCard
    {
        public int SeatIndex;
        public ScripCardType.TScripCardNo CardNo;
        public ScripCardType.TPaoType PaoType;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TReturn
    {
        public string PlayerName;
        public int SeatIndex;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TRunAway
    {
        public int SeatIndex;
        /// <summary>
        /// IsOffLine is set next to the seat, so a receiver can handle a seat that went offline
        /// separately from other cases.
        /// </summary>
        public bool IsOffLine;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TSelectAction
    {
        public int SeatIndex;
        public ScripCardType.TScripCardNo CardNo;
        public bool CanButt;
        public bool CanWin;
        public bool CanEat;
        public bool CanCancel;
        /// <summary>
        /// An array of lists, one list per entry, so it holds a tree of eat choices rather than a
        /// flat sequence.
        /// </summary>
        public List<ScripCardType.TEatType>[] EatTypeTree;
        public int ActionKey;
        public long ReceiveTimeTicks;
        public int ActionTime;
        public bool AlwaysCanAction;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TSelectActionCancel
    {
        public int SeatIndex;
        /// <summary>
        /// ActionKey is a string here but an int in TSelectAction and TChooseHit, so matching the
        /// two needs a conversion.
        /// </summary>
        public string ActionKey;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TTiCard
    {
        public int SeatIndex;
        public ScripCardType.TScripCardNo CardNo;
        /// <summary>
        /// The Ti type travels with the single card.
        /// </summary>
        public ScripCardType.TTiType TiType;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TWeiCard
    {
        public int SeatIndex;
        public ScripCardType.TScripCardNo CardNo;
        /// <summary>
        /// IsChouWei is a bool that marks this wei as the chou variant.
        /// </summary>
        public bool IsChouWei;
    }
}
