/*
 * Balance record for one player that PlayerBalanceFirstView reads: the shown cards, youLevel and a
 * score breakdown.
 */
using System.Collections.Generic;
using Components.Balance;
using ChinesePokerAI;

namespace NCGZ.View.Balance
{
    [System.Serializable]
    public class PlayerBalanceFirst : PlayerBalance
    {
        public List<TCardNo> cards;
        public int youLevel;
        public PlayerBalanceScores scores;
    }
}
