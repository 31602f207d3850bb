/*
 * Wraps an untyped status payload as a game-channel event message, so whoever reads data must cast
 * it.
 */
using System;
using GameBase;

namespace Common.GameModel.Flag {
    [Serializable, EventQueueMessage("", "game", Channel = "game")]
    public struct PlayerStatusFlag {
        public object data;

        public PlayerStatusFlag(object data) {
            this.data = data;
        }
    }
}
