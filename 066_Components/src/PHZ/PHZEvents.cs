/*
 * Defines the value types carried on event queue channels: win settlement, last dealt card, win
 * card, hu xi and ming tang results, cap info and fan xing effects. The Unpack methods of
 * TWinMingTang, TFanXing and TFanXingMoney read fixed positions after skipping the first two list
 * entries. int.Parse in any Unpack throws on a non-numeric field. Clear methods reset fields to
 * sentinel values such as seat -1, -2 for no winner, scBack for the card and empty arrays, so
 * callers can loop over the arrays without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GameBase;
using Common.GameModel;

namespace PHZ
{
    //胡牌结算信息
    [EventQueueMessageAttribute("", "game", Channel = "game.balance")]
    public struct TPHZWinBalanceMsg
    {
        public TCharacterBase WinPlayer;
        public PlayerModel playerModel;
        public int WinIdx;
        public TGameData GameData;
        public bool ShowZiMoFlag;
        public int TotalWinCount;
        public string Unit;

        /// <summary>
        /// True only when the discarding seat recorded in GameData equals the winning seat and
        /// ShowZiMoFlag is set; WinBalanceView computes the same test inline.
        /// </summary>
        public bool IsZiMo
        {
            get { return GameData.WindCard.FanPaoSeatIndex == GameData.WinSeatIndex && ShowZiMoFlag; }
        }
    }

    //游戏刚开始发牌的最后一张牌
    [EventQueueMessageAttribute("", "game", Channel = "game.phz")]
    public struct TDealCardLast
    {
        public int SeatIndex;

        //发的牌
        public ScripCardType.TScripCardNo CardNo;

        /// <summary>
        /// Resets to the no-card state: seat -1 and the back-of-card value.
        /// </summary>
        public void Clear()
        {
            SeatIndex = -1;
            CardNo = ScripCardType.TScripCardNo.scBack;
        }
    };

    //胡牌信息
    [EventQueueMessageAttribute("", "game", Channel = "game.phz")]
    public struct TWinCard
    {
        //胡牌方的座位
        public int SeatIndex;

        //胡的牌
        public ScripCardType.TScripCardNo CardNo;

        //点炮方的座位 -2 表示还没有胡牌
        public  int FanPaoSeatIndex;

        public int FanPaoViewIndex;

        /// <summary>
        /// After Clear the seat is -1 and the discarder is -2, so this stays false until both are
        /// set to the same seat.
        /// </summary>
        public bool IsZiMo
        {
            get { return SeatIndex == FanPaoSeatIndex; }
        }

        /// <summary>
        /// A discard win needs a different discarding seat inside 0..seatLimit-1; e.g. seatLimit 3,
        /// FanPaoSeatIndex 2 and SeatIndex 0 give true, while the cleared value -2 gives false.
        /// </summary>
        public bool isFanPao(int seatLimit)
        {
            int idx = FanPaoSeatIndex;
            return !IsZiMo && idx > -1 && idx < seatLimit;
        }


        public void Clear()
        {
            SeatIndex = -1;
            CardNo = ScripCardType.TScripCardNo.scBack;

            FanPaoSeatIndex = -2;
            HuType = ScripCardType.THuType.htNormal;
        }


        //胡牌类型
        public ScripCardType.THuType HuType;
    }

    //胡息信息
    [EventQueueMessageAttribute("", "game", Channel = "game.phz")]
    public struct TWinPaiXing
    {

        //总胡息
        public int HuXiTotalCount;

        //囤数
        public int TunCount;

        //单条牌型
        public TSinglePaiXing[] SinglePaiXing;

        /// <summary>
        /// An empty array, not null, keeps loops over SinglePaiXing working.
        /// </summary>
        public void Clear()
        {
            HuXiTotalCount = 0;
            TunCount = 0;
            SinglePaiXing = new TSinglePaiXing[0];
        }
    };

    //单条名堂信息
    [EventQueueMessageAttribute("", "game", Channel = "game.phz")]
    public struct TSingleMingTangInfo
    {
        public string MingTangType;
        public int BaseFanCount;
        public int CardCount;
        public int AddFanCount;

        /// <summary>
        /// Analytical raw data to TSingleMingTangInfo[]
        /// </summary>
        /// <param name="list">每条名堂占3项</param>
        public static TSingleMingTangInfo[] Unpack(List<string> list)
        {
            // Items come in groups of three: index 0 is the type, index 2 the base fan count, and
            // index 1 is skipped; CardCount and AddFanCount stay 0. The integer division drops a
            // trailing partial group, e.g. 7 items give 2 entries and the last item is ignored.
            var length = 3;
            var count = list.Count / length;
            var singleMingtangInfos = new TSingleMingTangInfo[count];
            for (var i = 0; i < count; i++)
            {
                singleMingtangInfos[i] = new TSingleMingTangInfo { MingTangType = list[i * length + 0], BaseFanCount = int.Parse(list[i * length + 2]) };
            }
            return singleMingtangInfos;
        }
    };

    //胡家的名堂信息
    [EventQueueMessageAttribute("", "game", Channel = "game.phz")]
    public struct TWinMingTang
    {

        //總番数
        public int TotalFanCount;
        public int TunCount;

        //总囤数
        public int TotalTunCount;

        //加底的分
        public int TotalBetCount;

        //单条名堂
        public TSingleMingTangInfo[] MingTangInfos;

        /// <summary>
        /// Matches case-insensitively; MingTangInfos must be non-null, which Clear and Unpack both
        /// ensure.
        /// </summary>
        public bool ContainsMingTang(string mingTang)
        {
            return MingTangInfos.Any(x => SysImport.strIsEqualIgnoreCase(x.MingTangType, mingTang));
        }

        public int MingTangCount { get { return MingTangInfos.Length; } }

        public void Clear()
        {
            TotalFanCount = 0;
            TunCount = 0;
            TotalTunCount = 0;
            TotalBetCount = 0;
            MingTangInfos = new TSingleMingTangInfo[0];
        }

        /// <summary>
        /// Reads TotalBetCount from index 2 and TotalTunCount from index 3, skips indices 4 to 6,
        /// and passes everything from index 7 on to TSingleMingTangInfo.Unpack; e.g. 13 items give
        /// a 6-item range and 2 ming tang entries. With fewer than 7 items GetRange throws.
        /// TotalFanCount and TunCount stay 0.
        /// </summary>
        public static TWinMingTang Unpack(List<string> strList)
        {
            var unpackPos = 2;
            return new TWinMingTang
            {
                TotalBetCount = int.Parse(strList[unpackPos + 0]),
                TotalTunCount = int.Parse(strList[unpackPos + 1]),
                MingTangInfos = TSingleMingTangInfo.Unpack(strList.GetRange(unpackPos + 5, strList.Count - 5 - unpackPos))
            };
        }
    };

    //封顶信息
    [EventQueueMessageAttribute("", "game", Channel = "game.phz")]
    public struct TFenDing
    {
        public bool IsFenDing;
        public int TunCount;

        public void Clear()
        {
            IsFenDing = false;
            TunCount = 0;
        }

    }

    //翻醒效果
    [EventQueueMessageAttribute("", "game", Channel = "game.phz")]
    [Serializable]
    public struct TFanXing
    {
        public const string Header = "<sg_FanXing>";

        //得分玩家
        public int SeatIndex;
        //翻出的牌
        public ScripCardType.TScripCardNo Card;
        //醒牌
        public ScripCardType.TScripCardNo XingCard;
        //醒的个数
        public int XingCount;

        /// <summary>
        /// Fields sit at indices 2 to 5 of the payload, so it needs at least six entries.
        /// </summary>
        public static TFanXing Unpack(List<string> payload)
        {
            return new TFanXing
            {
                SeatIndex = int.Parse(payload[0 + 2]),
                Card = (ScripCardType.TScripCardNo)int.Parse(payload[1 + 2]),
                XingCard = (ScripCardType.TScripCardNo)int.Parse(payload[2 + 2]),
                XingCount = int.Parse(payload[3 + 2])
            };
        }
    }

    // 翻 X -> 赢x元
    [EventQueueMessageAttribute("", "game", Channel = "game.phz")]
    [Serializable]
    public struct TFanXingMoney
    {
        public const string Header = "<sg_FanXing_Money>";

        public Data[] datas;

        /// <summary>
        /// Always builds three entries from consecutive pairs starting at index 2, namely (2,3),
        /// (4,5) and (6,7), so the payload needs at least eight items.
        /// </summary>
        public static TFanXingMoney Unpack(List<string> payload)
        {
            var length = 3;
            var datas = new Data[length];
            for (var i = 0; i < length; i++)
            {
                datas[i] = new Data(payload.GetRange(2 + 0 + 2 * i, 2));
            }
            return new TFanXingMoney { datas = datas };
        }

        [Serializable]
        public struct Data
        {
            public int SeatIndex;
            public int Money;
            /// <summary>
            /// Takes the seat from the first item and the money from the second item of a two-item
            /// slice.
            /// </summary>
            public Data(List<string> list)
            {
                SeatIndex = int.Parse(list[0 + 0]);
                Money = int.Parse(list[0 + 1]);
            }
        }
    }
}
