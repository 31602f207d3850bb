/*
 * Turns one table message, already split into string fields, into its typed message struct. Each
 * parser reads fixed offsets from Start through the Int, Bool and Card helpers. A list too short
 * for its fixed fields throws ArgumentOutOfRangeException, and a non-numeric field throws
 * FormatException from int.Parse. Card runs that start at a given field go through
 * TScripCardCommonFunction.StrListToScripCardNos, while nested lists are walked with a position
 * that each read advances. The parsers keep no state, so messages can be parsed in any order.
 */
using System;
using System.Collections.Generic;
using GameBase;
using ScripCardType;

namespace PHZ
{
    /// <summary>
    /// Reads the zi-pai table messages. Fields 0 and 1 are the tag and the room; the payload
    /// starts at field 2, cards and types are sent as their numbers, flags as "1"/"0". A list
    /// closes a message, or is led by its count when more follows.
    /// </summary>
    public static class ParseRoomProtocol
    {
        /// <summary>
        /// Every offset adds to this, so Start + 1 is list index 3.
        /// </summary>
        const int Start = 2;

        static int Int(List<string> l, int i) => int.Parse(l[i]);
        static bool Bool(List<string> l, int i) => SysImport.strToBool(l[i]);
        /// <summary>
        /// The parsed number is cast straight to the enum, whose values follow declaration order,
        /// so "0" is scBack and "11" is scDa_1.
        /// </summary>
        static TScripCardNo Card(List<string> l, int i) => (TScripCardNo)int.Parse(l[i]);

        public static TDealCard ParseDealCard(List<string> l) =>
            new TDealCard { SeatIndex = Int(l, Start), CardNos = TScripCardCommonFunction.StrListToScripCardNos(l, Start + 1) };

        public static TDealCardLast ParseDealCardLast(List<string> l) =>
            new TDealCardLast { SeatIndex = Int(l, Start), CardNo = Card(l, Start + 1) };

        /// <summary>
        /// Seat, card, the four can-flags, action key, action time and the always-flag; then the
        /// number of eat branches, each led by its own length.
        /// </summary>
        public static TSelectAction ParseSelectAction(List<string> l)
        {
            var msg = new TSelectAction
            {
                SeatIndex = Int(l, Start),
                CardNo = Card(l, Start + 1),
                CanButt = Bool(l, Start + 2),
                CanWin = Bool(l, Start + 3),
                CanEat = Bool(l, Start + 4),
                CanCancel = Bool(l, Start + 5),
                ActionKey = Int(l, Start + 6),
                ActionTime = Int(l, Start + 7),
                AlwaysCanAction = Bool(l, Start + 8),
            };
            // Index 11 is the first field after the always-flag.
            var pos = Start + 9;
            // The branch count is optional: a message that ends at the always-flag gets an empty
            // tree, never a null one.
            var branches = pos < l.Count ? Int(l, pos++) : 0;
            msg.EatTypeTree = new List<TEatType>[branches];
            // Each branch reads its own length, then that many eat types. For example,
            // "2","1","5","2","3","4" gives the branches [5] and [3, 4].
            for (var i = 0; i < branches; i++)
            {
                var n = Int(l, pos++);
                msg.EatTypeTree[i] = new List<TEatType>(n);
                for (var j = 0; j < n; j++)
                    msg.EatTypeTree[i].Add((TEatType)Int(l, pos++));
            }
            return msg;
        }

        /// <summary>
        /// Unlike in ParseSelectAction, the action key is kept as the raw string and not parsed.
        /// </summary>
        public static TSelectActionCancel ParseSelectActionCancel(List<string> l) =>
            new TSelectActionCancel { SeatIndex = Int(l, Start), ActionKey = l[Start + 1] };

        public static TSeizeCard ParseSeizeCard(List<string> l) =>
            new TSeizeCard { SeatIndex = Int(l, Start), CardNo = Card(l, Start + 1) };

        public static TTableHuXi ParseTableHuXi(List<string> l) =>
            new TTableHuXi { SeatIndex = Int(l, Start), HuXiCount = Int(l, Start + 1) };

        public static TBaKuai ParseBaKuai(List<string> l) =>
            new TBaKuai { SeatIndex = Int(l, Start), IsBaKuai = Bool(l, Start + 1) };

        public static TWeiCard ParseWeiCard(List<string> l) =>
            new TWeiCard { SeatIndex = Int(l, Start), CardNo = Card(l, Start + 1), IsChouWei = Bool(l, Start + 2) };

        public static TPaoCard ParsePaoCard(List<string> l) =>
            new TPaoCard { SeatIndex = Int(l, Start), CardNo = Card(l, Start + 1), PaoType = (TPaoType)Int(l, Start + 2) };

        public static TTiCard ParseTiCard(List<string> l) =>
            new TTiCard { SeatIndex = Int(l, Start), CardNo = Card(l, Start + 1), TiType = (TTiType)Int(l, Start + 2) };

        public static TBuZhang ParseBuZhang(List<string> l) =>
            new TBuZhang { SeatIndex = Int(l, Start), CardNo = Card(l, Start + 1) };

        public static TDaCard ParseDaCard(List<string> l) =>
            new TDaCard { SeatIndex = Int(l, Start), CardNo = Card(l, Start + 1), IsHandCard = Bool(l, Start + 2) };

        public static TEatCard ParseEatCard(List<string> l)
        {
            // Every field after seat and card is one eat type. A 7-field list gives 7 - 2 - 2 = 3
            // types from indices 4 to 6, and Math.Max keeps the length from going negative.
            var types = new TEatType[Math.Max(0, l.Count - Start - 2)];
            for (var i = 0; i < types.Length; i++)
                types[i] = (TEatType)Int(l, Start + 2 + i);
            return new TEatCard { SeatIndex = Int(l, Start), CardNo = Card(l, Start + 1), EatTypeTree = types };
        }

        public static TButtCard ParseButtCard(List<string> l) =>
            new TButtCard { SeatIndex = Int(l, Start), CardNo = Card(l, Start + 1) };

        /// <summary>
        /// Winner seat, card, the shooter's seat (the winner's own seat for a self-draw) and the
        /// win type.
        /// </summary>
        public static TWinCard ParseWinCard(List<string> l)
        {
            var msg = new TWinCard();
            msg.Clear();
            msg.SeatIndex = Int(l, Start);
            msg.CardNo = Card(l, Start + 1);
            msg.FanPaoSeatIndex = Int(l, Start + 2);
            // The win type is optional; when the fourth payload field is missing, HuType keeps
            // whatever Clear left in it.
            if (l.Count > Start + 3)
                msg.HuType = (THuType)Int(l, Start + 3);
            return msg;
        }

        /// <summary>
        /// Here the action key comes first and the seat second, the reverse of the other seat
        /// messages.
        /// </summary>
        public static TChooseHit ParseChooseHit(List<string> l) =>
            new TChooseHit { actionKey = Int(l, Start), seatIndex = Int(l, Start + 1) };

        /// <summary>
        /// The first payload field is a count, not a seat.
        /// </summary>
        public static TWinNone ParseWinNone(List<string> l) =>
            new TWinNone { Count = Int(l, Start), CanLeaveFree = Bool(l, Start + 1) };

        public static TRunAway ParseRunAway(List<string> l) =>
            new TRunAway { SeatIndex = Int(l, Start), IsOffLine = Bool(l, Start + 1) };

        /// <summary>
        /// The player name leads and is taken as sent, with no parsing.
        /// </summary>
        public static TReturn ParseReturn(List<string> l) =>
            new TReturn { PlayerName = l[Start], SeatIndex = Int(l, Start + 1) };

        /// <summary>
        /// The winning card sits between the seat and the hand, so the card run starts one field
        /// later than in ParseHandWeiCard.
        /// </summary>
        public static THandCard ParseHandCard(List<string> l) =>
            new THandCard { SeatIndex = Int(l, Start), WinCardNo = Card(l, Start + 1), CardNos = TScripCardCommonFunction.StrListToScripCardNos(l, Start + 2) };

        public static THandWeiCard ParseHandWeiCard(List<string> l) =>
            new THandWeiCard { SeatIndex = Int(l, Start), CardNos = TScripCardCommonFunction.StrListToScripCardNos(l, Start + 1) };

        public static THandTiCard ParseHandTiCard(List<string> l) =>
            new THandTiCard { SeatIndex = Int(l, Start), CardNos = TScripCardCommonFunction.StrListToScripCardNos(l, Start + 1) };

        /// <summary>
        /// Total hu xi and tun, the number of card groups, then per group its name, hu xi, card
        /// count and cards.
        /// </summary>
        public static TWinPaiXing ParseWinPaiXing(List<string> l)
        {
            var msg = new TWinPaiXing { HuXiTotalCount = Int(l, Start), TunCount = Int(l, Start + 1) };
            var pos = Start + 2;
            // Index 4 holds the group count; pos then points at the first group's name.
            msg.SinglePaiXing = new TSinglePaiXing[Int(l, pos++)];
            // For example, a count of "1" followed by "A","6","3","1","2","3" gives one group
            // named A with hu xi 6 and the cards scXiao_1 to scXiao_3.
            for (var i = 0; i < msg.SinglePaiXing.Length; i++)
            {
                var name = l[pos++];
                var huXi = Int(l, pos++);
                var cards = new TScripCardNo[Int(l, pos++)];
                for (var j = 0; j < cards.Length; j++)
                    cards[j] = Card(l, pos++);
                msg.SinglePaiXing[i] = new TSinglePaiXing { CardTypeName = name, HuXiCount = huXi, CardNos = cards };
            }
            return msg;
        }

        /// <summary>
        /// Total fan, tun, total tun and bet, then the ming tang entries (TSingleMingTangInfo.Unpack).
        /// </summary>
        public static TWinMingTang ParseWinMingTang(List<string> l) =>
            new TWinMingTang
            {
                TotalFanCount = Int(l, Start),
                TunCount = Int(l, Start + 1),
                TotalTunCount = Int(l, Start + 2),
                TotalBetCount = Int(l, Start + 3),
                MingTangInfos = TSingleMingTangInfo.Unpack(l.GetRange(Start + 4, l.Count - Start - 4))
            };

        /// <summary>
        /// Seat, milliseconds and time-bank flag for each seat.
        /// </summary>
        public static TMsgCountDown ParseCountDown(List<string> l, long receivedTimeTicks)
        {
            var list = new List<TCountDown>();
            // Only whole triples are read. With 9 fields the loop reads at 2 and 5, and the single
            // field left at index 8 is ignored.
            for (var pos = Start; pos + 2 < l.Count; pos += 3)
                list.Add(new TCountDown { SeatIndex = Int(l, pos), CountDown = Int(l, pos + 1), IsBankTime = Bool(l, pos + 2) });
            // The receive time is the tick value the caller passes in, not a field of the message.
            return new TMsgCountDown { ListCountDown = list, ReceiveTime = receivedTimeTicks };
        }

        /// <summary>
        /// The flag comes first, and this message has no seat.
        /// </summary>
        public static TFenDing ParseFenDing(List<string> l) =>
            new TFenDing { IsFenDing = Bool(l, Start), TunCount = Int(l, Start + 1) };
    }
}
