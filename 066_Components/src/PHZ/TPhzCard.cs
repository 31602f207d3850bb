/*
 * Card-movement messages on the "game.phz" channel, plus a trio of colors for number text. Each
 * message carries a seat index and one or more ScripCardType card numbers.
 */
using System;
using DG.Tweening;
using GameBase;
using UnityEngine;

namespace PHZ {
    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TBuZhang
    {
        public int SeatIndex;
        public ScripCardType.TScripCardNo CardNo;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TDaCard
    {
        public int SeatIndex;
        public ScripCardType.TScripCardNo CardNo;
        /// <summary>
        /// Marks whether the card came from the hand, so the same message serves both sources.
        /// </summary>
        public bool IsHandCard;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TDealCard
    {
        public int SeatIndex;
        public ScripCardType.TScripCardNo[] CardNos;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct THandCard
    {
        public int SeatIndex;
        public ScripCardType.TScripCardNo[] CardNos;
        /// <summary>
        /// A single card next to the hand array; a default value is whatever the zero TScripCardNo
        /// is.
        /// </summary>
        public ScripCardType.TScripCardNo WinCardNo;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TSeizeCard
    {
        public int SeatIndex;
        public ScripCardType.TScripCardNo CardNo;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TShengCards
    {
        public ScripCardType.TScripCardNo[] CardNos;
    }

    /// <summary>
    /// Has the same fields as PDK.TextNumColor but is a separate type, so values must be copied
    /// field by field between the two.
    /// </summary>
    [Serializable]
    public struct TextNumColor
    {
        public Color MainColor;
        public Color TopColor;
        public Color BottomColor;
    }
}
