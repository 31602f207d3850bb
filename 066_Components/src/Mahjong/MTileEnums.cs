/*
 * Mahjong tile vocabulary: eat flags, group, vocal and seize kinds, seat winds, render styles,
 * tile statuses and numeric tile category codes. The enums carry no behavior. Their numbers matter
 * wherever values are stored or combined, as with the EatFlag bits and the suit offsets in
 * TileCategory.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Mahjong
{
    /// <summary>
    /// Byte-sized bit flags that combine with |. For example, Middle | WindNoSouth = 2 + 16 = 18,
    /// and None = 0 means no bit is set.
    /// </summary>
    [Flags]
    public enum EatFlag : byte
    {
        None = 0,
        Head = 1,   // 成组时，当前牌成为组内第一张。
        Middle = 1 << 1,   // 成组时，当前牌成为组内第二张。
        Tail = 1 << 2,   // 成组是，当前牌成为组内第三张。
        WindNoEast = 1 << 3,   // 成组时，本次为“风”组选择不吃东风。
        WindNoSouth = 1 << 4,   // 成组时，本次为“风”组选择不吃南风。
        WindNoWest = 1 << 5,   // 成组时，本次为“风”组选择不吃西风。
        WindNoNorth = 1 << 6,   // 成组时，本次为“风”组选择不吃北风。
    }

    public enum GroupType
    {
        Unknown = 0,
        Peng = 1,
        Eat = 2,
        GangShown = 3,
        GangHidden = 4,
    }

    public enum MahjongActionVocalType
    {
        Eat,
        Peng,
        Gang,
        Bu,
        Hu,
        Zimo,
    }

    public enum WindDirection
    {
        OnWall = -1,    // 还在墙上没发牌的牌。
        South = 0,
        East = 1,
        North = 2,
        West = 3,
        /// <summary>
        /// Implicitly 4, the number of seat winds above it, so it can bound a loop over seats;
        /// WINHAND and NONE sit past it.
        /// </summary>
        COUNT,
        WINHAND = 5,
        NONE = 6, // 没有座位，如还没有赢家。
    }

    public enum TileRenderStyle
    {
        Invalid,
        Normal,     // 正面
        Dark,       // 反面
        Green,      // 绿底色
        Blue,       // 浅蓝底色
        DarkBlue,   // 深蓝底色
    }

    // 牌的拿,理牌,出牌等各种状态
    public enum TileStatus
    {
        Concealed = 0, // 未打开。
        Stand = 1, // 直立。
        Laid = 2, // 平放。
        ShownGang = 3, // 明杠横放。
        HiddenGang = 4, // 暗杠扣放。
    }

    public enum TileCategory
    {
        None = 0,
        Tong = 1,
        /// <summary>
        /// Each suit starts nine codes after the previous one: Tong is 1, Tiao is 1 + 9 = 10, Wan
        /// is 19 and East is 28.
        /// </summary>
        Tiao = TileCategory.Tong + 9,
        Wan = TileCategory.Tiao + 9,
        East = TileCategory.Wan + 9,
        South = TileCategory.East + 1, // 29
        West = TileCategory.South + 1, // 30
        North = TileCategory.West + 1, // 31
        Zhong = TileCategory.North + 1, // 32
        Fa = TileCategory.Zhong + 1, // 33
        Bai = TileCategory.Fa + 1, // 34
        Spring = TileCategory.Bai + 1, // 35
        Summer = TileCategory.Spring + 1, // 36
        Autumn = TileCategory.Summer + 1, // 37
        Winter = TileCategory.Autumn + 1, // 38
        Mei = TileCategory.Winter + 1, // 39
        Lan = TileCategory.Mei + 1, // 40
        Zhu = TileCategory.Lan + 1, // 41
        Ju = TileCategory.Zhu + 1, // 42
        /// <summary>
        /// One more than Ju (42), so an array with COUNT entries can be indexed by any category
        /// code, including None = 0.
        /// </summary>
        COUNT = 43, // 牌库中总数。
    }

    public enum SeizeType
    {
        Normal = 0,
        Gang = 1,
        Bu = 2,
        Haidi = 3,
        ZhuangJia = 4,
        XianJia = 5,
        TopDeck = 6,
        OverDeck = 7,
        BottomDeck = 8,
    }

    public enum TileHighlightType
    {
        None,
        Laizi,
    }

    public enum TileLayoutSize
    {
        M,
        L,
        XL,
    }
}
