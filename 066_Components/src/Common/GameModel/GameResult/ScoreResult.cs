/*
 * Per-seat scores for one round, with the winning seat and the local seat. winIdx -1 (the default)
 * means no winner.
 */
using System;
using System.Net.Mime;
using GameBase;
using Random = UnityEngine.Random;

namespace Common.GameModel.GameResult {
    [Serializable, EventQueueMessage("", "game", Channel = "game")]
    public struct ScoreResult {
        public int[] scores;
        public int winIdx;
        public int selfIdx;
        public ScoreResult(int[] scores,int winIdx =-1,int selfIdx=0) {
            this.winIdx = winIdx;
            this.selfIdx = selfIdx;
            this.scores = scores;
        }
        /// <summary>
        /// There is a winner only when winIdx is a valid scores index. For example, winIdx 4 with 4
        /// scores gives false.
        /// </summary>
        public bool hasWinner => winIdx >= 0 && winIdx < scores.Length;
        public bool isSelfWin => hasWinner && selfIdx == winIdx;
    }
}
