/*
 * A serialisable game-channel message that asks one seat to show a question or answer entry; the
 * constructor defaults to an answer with the portrait shown.
 */
using System;
using GameBase;

namespace Common.GameModel.Chat
{
    [Serializable]
    [EventQueueMessage("", "game", Channel = "game")]
    public struct GameQAModel
    {
        public int index;
        public int qaId;
        public bool isAsk; // 是不是询问
        public bool showPortrait;

        public GameQAModel(int index, int qaId, bool isAsk = false, bool showPortrait = true)
        {
            this.index = index;
            this.qaId = qaId;
            this.isAsk = isAsk;
            this.showPortrait = showPortrait;
        }
    }
}
