/*
 * Turns the server's names for scoring patterns into display labels. ParseServerMsg maps a string
 * to MingTangType, ignoring case, and FriendlyName(TSingleMingTangInfo) switches on that enum to
 * pick a Chinese label. FriendlyName(string) instead matches exact PascalCase strings and covers
 * some names that the enum switch has no case for. Both fall back to returning the input string,
 * so an unmapped name is shown exactly as received. ZiPaiWinBalanceModel carries the message,
 * flags and callbacks for a win balance display.
 */
using System;
using GameBase;
using UnityEngine;

namespace PHZ
{
    public static class MapMingTang
    {
        /// <summary>
        /// Returns unknownMingtTang when parsing fails, for example on null, empty or unmatched
        /// text. Because case is ignored, "HongHu" and "honghu" both give honghu. Enum.TryParse
        /// also accepts a numeric string such as "3", which parses to enum value 3.
        /// </summary>
        public static MingTangType ParseServerMsg(string msg)
        {
            MingTangType aMingTangType;
            if (Enum.TryParse(msg, true, out aMingTangType))
                return aMingTangType;
            return MingTangType.unknownMingtTang;
        }

        public static string FriendlyName(TSingleMingTangInfo info)
        {
            // The raw string is kept so the default branch can return it unchanged, including when
            // parsing produced unknownMingtTang.
            string commName = info.MingTangType;
            var type = MapMingTang.ParseServerMsg(commName);
            switch(type)
            {
                case MingTangType.honghu:
                    return "红胡";
                case MingTangType.dianhu:
                    return "点胡";
                case MingTangType.duiduihu:
                    return "对对胡";
                case MingTangType.wuhu:
                    return "乌胡";
                case MingTangType.dazi:
                    return "大字";
                case MingTangType.xiaozi:
                    return "小字";
                case MingTangType.haidihu:
                    return "海底胡";
                case MingTangType.shuahou:
                    return "耍猴";
                case MingTangType.tianhu:
                    return "天胡";
                case MingTangType.dihu:
                    return "地胡";
                case MingTangType.zimo:
                    return "自摸";
                case MingTangType.dianpao:
                    return "点炮";
                case MingTangType.pengpenghu:
                    return "碰碰胡";
                case MingTangType.jiangjianghu:
                    return "将将胡";
                case MingTangType.qingyise:
                    return "清一色";
                case MingTangType.haidilaoyue:
                    return "海底捞月";
                case MingTangType.quanqiuren:
                    return "全求人";
                case MingTangType.qiqiaodui:
                    return "七巧对";
                case MingTangType.gangshanghua:
                    return "杠上花";
                case MingTangType.qiangganghu:
                    return "抢杠胡";
                case MingTangType.gangshangpao:
                    return "杠上炮";
                case MingTangType.haohuaqiqiaodui:
                    return "豪华七巧对";
                case MingTangType.shuanggangshangpao:
                    return "双杠上炮";
                case MingTangType.shuanggangshanghua:
                    return "双杠上花";
                case MingTangType.sixi:
                    return "四喜";
                case MingTangType.banbanhu:
                    return "板板胡";
                case MingTangType.queyise:
                    return "缺一色";
                case MingTangType.xiaohuzimo:
                    return "小胡自摸";
                case MingTangType.liuliushun:
                    return "六六顺";
                // This gives the same label that the string overload returns for "PingHu".
                case MingTangType.pinghu:
                return "小胡";
                case MingTangType.santong:
                    return "三同";
                default:
                    return commName;
            }
        }

        public static string FriendlyName(string commName)
        {
            
            // Matching is exact and case-sensitive, unlike ParseServerMsg. For example, "tianhu"
            // falls through to default and comes back unchanged.
            switch (commName)
            {
                case "TianHu":
                    return "天胡";
                case "DiHu":
                    return "地胡";
                case "PengPengHu":
                    return "碰碰胡";
                case "JiangJiangHu":
                    return "将将胡";
                case "QingYiSe":
                    return "清一色";
                case "HaiDiLaoYue":
                    return "海底捞月";
                case "QuanQiuRen":
                    return "全求人";
                case "QiQiaoDui":
                    return "七巧对";
                case "GangShangHua":
                    return "杠上花";
                case "QiangGangHu":
                    return "抢杠胡";
                case "GangShangPao":
                    return "杠上炮";
                case "HaoHuaQiQiaoDui":
                    return "豪华七巧对";
                case "ShuangGangShangPao":
                    return "双杠上炮";
                case "ShuangGangShangHua":
                    return "双杠上花";
                case "SiXi":
                    return "四喜";
                case "BanBanHu":
                    return "板板胡";
                case "QueYiSe":
                    return "缺一色";
                case "XiaoHuZiMo":
                    return "小胡自摸";
                case "LiuLiuShun":
                    return "六六顺";
                case "PingHu":
                    return "小胡";
                case "SanTong":
                    return "三同";
                // From here through DeZhongDe, these names have no case in the enum-based
                // overload's switch, which would return them raw.
                case "JingDiao":
                    return "精钓";
                case "DaQiDui":
                    return "大七对";
                case "XiaoQiDui":
                    return "小七对";
                case "QiXingQiDui":
                    return "七星七对";
                case "ShiSanLan":
                    return "十三烂";
                case "QiXingShiSanLan":
                    return "七星十三烂";
                case "DeGuo":
                    return "德国";
                case "DeZhongDe":
                    return "德中德";
                default:
                    return commName;
            }
        }
    }


        /// <summary>
        /// The full constructor always sets show to true. The bool-only constructor leaves the
        /// message null, isBigWin false and both callbacks null.
        /// </summary>
        public class ZiPaiWinBalanceModel
        {
            public bool show;
            public TPHZWinBalanceMsg balanceMsg;
            public bool isBigWin;
            public Action onFinish;
            public Action onNextGame;

            public ZiPaiWinBalanceModel(TPHZWinBalanceMsg balanceMsg, Action onFinish, Action onNextGame, bool isBigWin = false)
            {
                this.show = true;
                this.balanceMsg = balanceMsg;
                this.onFinish = onFinish;
                this.onNextGame = onNextGame;
                this.isBigWin = isBigWin;
            }

            /// <summary>
            /// Sets visibility alone; with show false it describes a hidden display that carries no
            /// data.
            /// </summary>
            public ZiPaiWinBalanceModel(bool show)
            {
                this.show = show;
            }
        }
}
