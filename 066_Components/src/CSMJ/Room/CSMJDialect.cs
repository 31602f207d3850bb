/*
 * Maps CSMJ win-type keys to Chinese display names and exposes the table through the WinTypeMap
 * override. The keys match the type strings carried in WinFan messages.
 */
using Mahjong;
using System.Collections.Generic;

namespace CSMJ.Room
{
    public class CSMJDialect : MahjongDialect
    {
        /// <summary>
        /// A type key missing from this table has no display name here.
        /// </summary>
        private readonly Dictionary<string, string> _winTypeMap = new Dictionary<string, string>
        {
            { "LiuLiuShun", "六六顺" },
            { "BanBanHu", "板板胡" },
            { "ChaoHaoHuaQiQiaoDui", "超豪华七巧对" },
            { "DiHu", "地胡" },
            { "GangShangHua", "杠上开花" },
            { "GangShangPao", "杠上炮" },
            { "HaiDiLaoYue", "海底捞月" },
            { "HaoHuaQiQiaoDui", "豪华七巧对" },
            { "JiangJiangHu", "将将胡" },
            { "PengPengHu", "碰碰胡" },
            { "QiangGangHu", "抢杠" },
            { "QingYiSe", "清一色" },
            { "QiQiaoDui", "七小对" },
            { "QuanQiuRen", "全求人" },
            { "QueYiSe", "缺一色" },
            { "SanTong", "三同" },
            { "SiXi", "四喜" },
            { "TianHu", "天胡" },
            { "YiZhiHua", "一枝花" }
        };

        override internal Dictionary<string, string> WinTypeMap { get { return _winTypeMap; } }
    }
}
