/*
 * Plain value that pairs a seat index with a youID number, tagged as a game-channel event queue
 * message.
 */
using System;
using GameBase;

namespace Common.GameModel.Flag {
    [Serializable, EventQueueMessage("", "game", Channel = "game")]
    public struct YouFlag {
        public int index;
        public int youID;

        public YouFlag(int index, int youID) {
            this.index = index;
            this.youID = youID;
        }
    }
}
