using System;
using Components.Card;
using GameBase;

namespace SDH
{
    /// <summary>
    /// Plays the base-cards effect; cardActon, when set, moves the cards with it.
    /// </summary>
    [Serializable, EventQueueMessage("", "game.sdh.view")]
    public class BasePaiModel
    {
        public CardCmds cardActon;
    }
}
