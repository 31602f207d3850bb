/*
 * Serializable settlement entry for one player: seat, player state before settlement, the changes
 * to apply, flag and balance item lists (empty by default) and outcome flags.
 */
using System;
using System.Collections.Generic;
using Common.GameModel;
using Components.PlayerInfo;
using Nornerio.CoreData.Prop;
using Nornerio.ClojureTool;
using UnityEngine.Serialization;

namespace Components.PerspectiveBalance
{
    [Serializable]
    public class PlayerBalanceSecondModel
    {
        public GameBase.TSeatType seat;
        /// <summary>
        /// FormerlySerializedAs lets data saved under the old field name playerModel load into this
        /// field.
        /// </summary>
        [FormerlySerializedAs("playerModel")] public Common.GameModel.PlayerModel playerModelBeforeBalance; 
        public PlayerInfoChangesModel playerInfoChangesModel;
        public List<PlayerFlagData> playerFlagDatas = new List<PlayerFlagData>();
        public List<BalanceItem> balanceItems = new List<BalanceItem>();
        public bool isWon;
        public bool isDraw;
        public bool isBigWin;
        public bool isHideMoneyAndExp;
        public bool isScore;
    }
}
