/*
 * Countdown messages on the "game.phz" channel: one countdown per seat, and a list of them stamped
 * with a long receive time.
 */
using System.Collections.Generic;
using DG.Tweening;
using GameBase;

namespace PHZ
{
    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TCountDown
    {
        public int SeatIndex;
        public int CountDown;
        public bool IsBankTime;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TMsgCountDown
    {
        /// <summary>
        /// A List, so copies of TMsgCountDown share the same list and any change to it.
        /// </summary>
        public List<TCountDown> ListCountDown;
        public long ReceiveTime;
    }
}
