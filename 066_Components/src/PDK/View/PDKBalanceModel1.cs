/*
 * Data for the PDK end-of-round screen. BalanceFirstView reads show, the winner's seat and
 * balance, and the cards to display, and calls onFinish when the screen is done.
 */
using System;
using System.Collections.Generic;
using Common.GameModel;
using Components.PlayerInfo;

namespace PDK.View
{
    [Serializable]
    public class PDKBalanceModel1
    {
        public bool show;
        public List<ChinesePokerAI.TCardNo> cards;
        public PDKPlayerBalance winerBalance;
        public PlayerModel playerModel;
        public Action onFinish;

        public PDKBalanceModel1()
        {
        }

        public PDKBalanceModel1(bool show)
        {
            this.show = show;
        }
    }

    [Serializable]
    public class PDKPlayerBalance : PlayerInfoModel
    {
        public int score;
        public bool isWinner;
        public bool isBigWin;
        public bool isSelf;
        /// <summary>
        /// A value above 0 shows the taxi display; above 1 it shows a second icon.
        /// </summary>
        public int winTaxiCount;
        public long taxiInsuranceCompensate;
    }
}
