/*
 * Serializable score breakdown for one player; totalScore is stored as its own field and is not
 * computed from the others here.
 */
using Mahjong.Balance;

using System;
using DG.Tweening;
using Nornerio.CoreData.Pattern;
using Overture.DataBinding;
using GameBase;

namespace NCGZ.View.Balance
{
    // 单人最终得分
    [Serializable]
    public struct PlayerBalanceScores
    {
        public int normalScore;
        public int dunScore;
        public int kingScore;
        public int totalScore;
        public int gradeScore; //牌局得分
    }
}
