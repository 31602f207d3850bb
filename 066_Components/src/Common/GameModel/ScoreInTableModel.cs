/*
 * Struct message on the game event channel carrying a single integer score.
 */
using GameBase;
using System;

namespace Common.GameModel
{
    [Serializable]
    [EventQueueMessage(Channel = "game")]
    public struct ScoreInTableModel
    {
        public int score;

        public ScoreInTableModel(int score)
        {
            this.score = score;
        }
    }
}
