/*
 * Holds one seat's dealer state (seat index, a nullable setYes, a dealer count that defaults to 0)
 * as a game-channel event message, plus a static check on game sign strings.
 */
using System;
using GameBase;

namespace Common.GameModel.Flag {
    [Serializable, EventQueueMessage("", "game", Channel = "game")]
    public struct DealerFlag {
        public int index;
        public bool? setYes;
        public int dealerTimes;

        public DealerFlag(int index, bool? setYes, int dealerTimes = 0) {
            this.index = index;
            this.setYes = setYes;
            this.dealerTimes = dealerTimes;
        }

        /// <summary>
        /// Returns false only for the seven listed signs. Any other value falls to default and
        /// returns true, and so does null.
        /// </summary>
        public static bool IsInitShow(string gameSign) {
            switch (gameSign) {
                case "3DDDZ":
                case "3DSDH":
                case "3DEDH":
                case "3DSREQW":
                case "3DEQW":
                case "3DSITUAN":
                case "3DNCGZ":
                    return false;
                default:
                    return true;
            }
        }
    }
}
