/*
 * A "game"-channel message pairing a player index with an integer score, both set by the
 * constructor.
 */
using System;
using GameBase;

namespace Common.GameModel
{
    [EventQueueMessage(Channel = "game")]
    [Serializable]
    public struct PlayerScoreModel
    {
        public int index;
        public int score;

        public PlayerScoreModel(int index, int score)
        {
            this.index = index;
            this.score = score;
        }
    }
}
