/*
 * Lists the games the server knows, numbered 0 to 55 without gaps. Members 1 to 23 carry server
 * keys, mostly short lowercase codes, and members from 24 onward have none. JiBuQi (22) is marked
 * Obsolete but keeps its number, so later values do not shift.
 */
using Nornerio.CoreData.Pattern;
using System;

namespace Nornerio.CoreData.Games
{
    public enum ServerGameType
    {
        [UnknownField]
        Unknown = 0,

        [CommField("phz")]
        PHZ = 1,

        [CommField("hgw")]
        HGW = 2,

        [CommField("byzp")]
        BYZP = 3,

        [CommField("csmj")]
        CSMJ = 4,

        [CommField("ncmj")]
        NCMJ = 5,

        [CommField("zzmj")]
        ZZMJ = 6,

        [CommField("hzzzmj")]
        HZZZMJ = 7,

        [CommField("pdk")]
        PDK = 8,

        [CommField("pdk15")]
        PDK15 = 9,

        [CommField("eqw")]
        EQW = 10,

        [CommField("prisavio")]
        PRISAVIO = 11,

        [CommField("sdh")]
        SDH = 12,

        [CommField("edh")]
        EDH = 13,

        [CommField("ncgz")]
        NCGZ = 14,

        [CommField("welbeno")]
        WELBENO = 15,

        [CommField("ddz")]
        DDZ = 16,

        /// <summary>
        /// The member is CDD but its key is "big-two", so searching by member name will not find
        /// the key.
        /// </summary>
        [CommField("big-two")]
        CDD = 17,

        [CommField("gd")]
        GD = 18,

        [CommField("xiao-xiao-le")]
        XiaoXiaoLe = 19,

        /// <summary>
        /// These two keys use an underscore ("msxy_easy", "msxy_devil") while the others use
        /// hyphens, as in "xiao-xiao-le"; keys must match exactly.
        /// </summary>
        [CommField("msxy_easy")]
        MsxyEasy = 20,

        [CommField("msxy_devil")]
        MsxyDevil = 21,

        /// <summary>
        /// 已废弃
        /// </summary>
        [CommField("ji-bu-qi")]
        [Obsolete()]
        JiBuQi = 22,  // 已废弃 胜利7赛车

        /// <summary>
        /// Hall (23) is the last member with a key.
        /// </summary>
        [CommField("hall")]
        Hall = 23,

        // Named by the client code only; their server keys are unknown, so they have no CommField.
        PHZ_20 = 24,
        PHZ_21 = 25,
        WatchIntro = 26,
        EmotionReport = 27,
        BingoHourse = 28,
        ZalnoRa = 29,
        TopScore = 30,
        KitBash = 31,
        DiYuDaZuo = 32,
        BSP = 33,
        NORNERIO_HUAWEI_FRIEND = 34,
        CloudMahjong = 35,
        PlzMahjong = 36,
        JiuJiuMahjong = 37,
        XueZhanMahjong = 38,
        MahjongNoHongZhong = 39,
        MahjongNoWindOrHongZhong = 40,
        Common = 41,
        CFG = 42,
        BaiJiaLe = 43,
        FishingRoom = 44,
        goldFlowerTY = 45,
        goldFlowerPDK = 46,
        texasHoldem = 47,
        allinOne = 48,
        dragonTigerDouble = 49,
        zipai = 50,
        noValueTexasHoldem = 51,
        noHuaJiDDZ = 52,
        nineGame = 53,
        romeBlitz = 54,
        /// <summary>
        /// gomoku (55) is the highest number; a new game would take 56.
        /// </summary>
        gomoku = 55
    }
}
