/*
 * Game-channel message asking a card area, chosen by type and index, to show target cards in a
 * color, with flash count, flash duration and animation time.
 */
using GameBase;
using EventQueueMessageAttribute = GameBase.EventQueueMessageAttribute;

namespace Components.Card.Updater
{
    [EventQueueMessage("", Channel = "game")]
    public struct CardColorChangerModel 
    {
        public CardAreaType type;
        public int index;
        public ChinesePokerAI.TCardNo[] targets;
        public CardColor color;
        public int flashTimes;
        public float flashDuration;
        public float animTimeTaken;
    }
}
