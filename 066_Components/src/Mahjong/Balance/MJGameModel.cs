/*
 * Serializable data passed to the mahjong settlement views: the result for each player, plus the
 * callbacks the view sequence invokes at set points.
 */
using System;
using System.Collections.Generic;

using GameBase;
using PHZ;
using Components.PlayerInfo;
using Common;
using Common.GameModel;

namespace Mahjong.Balance
{
    /// <summary>
    /// 胡牌结算
    /// </summary>
    [EventQueueMessage("", "game.mj.view")]
    [Serializable]
    public class WinBalanceModel
    {
        public MJPlayerBalance[] playerBalances;
        public Action callback;
    }

    [EventQueueMessage("", "game.mj.view")]
    [Serializable]
    public class BalanceModel
    {
        public MJPlayerBalance[] playerBalances;
        public int tax;
        public Action<BalanceAction> callback;
        public Action enterIntroCall;
        public Action toBalance2;
        public Action startBalance1;
    }

    [Serializable]
    public class MJPlayerBalance : PlayerInfoModel
    {
        public List<WinStyleInfo> winStyleInfos = new List<WinStyleInfo>();
        public int gameScore;

        public int normalScore;
        public bool isWinner;
        public bool isPao;
        public bool isZimo;
        public PlayerModel playerModel;
        public HandGroupInfo[] handGroups;
        public int[] handTileCodes;
        /// <summary>
        /// Set by the balance view when it checks each player. The epic-win phase plays only for
        /// players with both isWinner and isBigWin set.
        /// </summary>
        public bool isBigWin = false;

        /// <summary>
        /// Virtual, so a subclass can report scores other than the raw game and normal scores. The
        /// balance row displays baseScore.
        /// </summary>
        public virtual int totalScore => gameScore;
        public virtual int baseScore => normalScore;
    }
}
