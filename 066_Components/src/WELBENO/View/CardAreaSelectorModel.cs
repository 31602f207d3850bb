using System;
using ChinesePokerAI;
using Components.Card;
using GameBase;

namespace WELBENO.View
{
    /// <summary>
    /// Tells CardAreaSelector which card area takes picks and how; selector gets the picked cards
    /// on confirm, null on cancel.
    /// </summary>
    [EventQueueMessage("", "game", Channel = "game")]
    public struct CardAreaSelectorModel
    {
        public CardAreaType cardArea;
        public int cardAreaIndex;
        public CardAction action;

        public bool canSelect;
        public bool banInteract;
        public bool unPickCardsWhenUnSelectable;
        public bool showConfirm;
        public bool showCancel;

        public Advisor advisor;
        public Advisor advisorOfCancel;
        public Func<TCardNo[], bool> validator;
        public Action<TCardNo[]> selector;
    }
}
