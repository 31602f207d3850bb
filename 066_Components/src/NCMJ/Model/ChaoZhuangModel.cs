/*
 * Holds the tile and the money change for each seat for one chao zhuang event.
 */
using System;
using Common;
using Components;
using GameBase;
using static PrettyLog;

namespace NCMJ.Model
{
    [Serializable]
    [EventQueueMessage("", "game.ncmj.view")]
    public class ChaoZhuangModel
    {

        /// <summary>
        /// 抄庄的牌
        /// </summary>
        public int tileCode;

        /// <summary>
        /// 四个玩家移动的钱数（数组索引为座位号）
        /// </summary>
        public int[] moneyChanges;
    }
}
