/*
 * A "game"-channel message carrying an array of scores, stored by reference, plus an isReset flag
 * that defaults to false.
 */
using System;
using UnityEngine;

namespace Common.GameModel
{
    using GameBase;

    [EventQueueMessage(Channel = "game")]
    [Serializable]
    public struct LastGameScoreModel
    {
        public bool isReset; // 重置
        public int[] scores;

        public LastGameScoreModel(int[] scores, bool isReset = false)
        {
            this.scores = scores;
            this.isReset = isReset;
        }
    }
}
