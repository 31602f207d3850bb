/*
 * Holds the jing balance for each player and the lower jing codes for each player. Clone copies
 * only the balances array and the lower jing flag. PlayerJingBalance is a value type with one
 * player's jing count, money change, ba wang flag and chong guan count, plus a readable ToString.
 */
using System;
using Components;
using GameBase;
using UnityEngine;

namespace NCMJ.Model
{
    /// <summary>
    /// 精牌结算模型
    /// </summary>
    [Serializable]
    [EventQueueMessage("", "game.ncmj.view")]
    public class JingBalanceModel
    {
        /// 4个玩家的精牌结算数组
        public PlayerJingBalance[] jingBalances;

        /// 是否为下精
        public bool isXiaJingBalance;
        // 下精牌
        public int[][] playerXiaJingCodes;

        public bool isHistory;

        public Func<bool> show;

        public JingBalanceModel Clone()
        {
            // playerXiaJingCodes, isHistory and show are not set on the clone and keep their
            // default values.
            return new JingBalanceModel()
            {
                jingBalances = jingBalances.ArrayCopy(),
                isXiaJingBalance = isXiaJingBalance,
            };
        }
    }

    /// 记录一个玩家的精牌结算情况
    [Serializable]
    public struct PlayerJingBalance
    {
        /// 得精的数量
        public int jingCount;

        /// 玩家分到的钱
        public int changingValue;

        /// 是否霸王
        public bool isBaWang;

        /// 冲关的数量
        public int chongGuanCount;

        public override string ToString()
        {
            // The output lists the four fields in the same order as they are declared.
            return string.Format("[PlayerJingBalance] jingCount: {0}, changingValue: {1}, isBaWang: {2}, chongGuanCount: {3}",
                jingCount, changingValue, isBaWang, chongGuanCount);
        }
    }
}
