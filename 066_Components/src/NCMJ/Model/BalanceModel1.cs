/*
 * Holds the data for the balance screen, and the NCMJ player balance whose total adds the jing
 * gang score to the game score.
 */
using Mahjong.Balance;
using System;
using UnityEngine;

namespace NCMJ.Model
{
    [Serializable, GameBase.EventQueueMessage("", "game.ncmj.view")]
    public class BalanceModel1
    {
        public enum Operation
        {
            Reveal,
            Hide,
        }

        public Operation op;
        public NCMJPlayerBalance[] playerBalances;
        public Action callback;
        public int zhengJing = -1,fuJing = -1;
    }

    [Serializable]
    public class NCMJPlayerBalance : MJPlayerBalance
    {
        public int jingGangScore;

        /// <summary>
        /// For example, a game score of 10 and a jing gang score of -3 give a total of 7.
        /// </summary>
        public override int totalScore => gameScore + jingGangScore;
    }
}
