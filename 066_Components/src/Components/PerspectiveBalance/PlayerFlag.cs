using System;
using UnityEngine;

namespace Components.PerspectiveBalance
{
    [Serializable]
    public enum PlayerFlag
    {
        /// <summary>
        /// Values are explicit because the enum is serializable; keep them stable and give a new
        /// flag the next number.
        /// </summary>
        Null = 0,//无
        Banker = 1,//庄
        Player = 2,//闲
        BigWin = 3,//大赢
        FanPao = 4,//炮
        BankerContinue = 5,//连庄
        Piao = 6,//飘
        Bird1Hit = 7,//中鸟
        Bird1NoHit = 8,//鸟没中
        Bird2Hit = 9,//鸟2中
        Bird2NoHit = 10,//鸟2没中
        Hu = 11,
        You = 12, //你
        Team = 13,//队友
        DiZhu=14 , //地主
    }
}
