/*
 * Plain value that pairs a seat index with a yes/no state, tagged as a game-channel event queue
 * message.
 */
using System;
using GameBase;

namespace Common.GameModel.Flag {
    [Serializable, EventQueueMessage("", "game", Channel = "game")]
    public struct DunFlag {
        public int index;
        public bool yes;

        public DunFlag(int index, bool yes) {
            this.index = index;
            this.yes = yes;
        }
    }
}
