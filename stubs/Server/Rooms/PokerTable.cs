// The room stand-in's shedding-poker table (PDK, PDK15, DDZ, NCGZ, WELBENO; not the real game server): plays are groups
// of one rank (single, pair, triple, bomb); a follower beats with as many cards of a higher rank or passes. The user is
// prompted with the groups he holds that may be played (PDK's prompt also names the trustee's cards, the move the server
// makes for him if he lets the turn pass, which the room raises for him); robots lead their lowest group and answer with
// the lowest that beats, else pass. The first seat out of cards wins; every other seat pays the winner one per card left.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Server.Rooms
{
    public sealed class PokerTable : RoomServer.Table
    {
        const string Units = "3456789TJQKA2YZ";
        readonly List<int>[] hands;
        int turn, leader, lastSeat = -1, lastOrder = -1, lastCount, passes, bid = 1, key;
        bool bidding;

        public PokerTable(RoomServer.Link link, string sign) : base(link, sign)
        {
            hands = Enumerable.Range(0, Seats).Select(_ => new List<int>()).ToArray();
        }

        bool Pdk => Sign.StartsWith("3DPDK");
        bool Ddz => Sign == "3DDDZ";
        bool Ncgz => Sign == "3DNCGZ";
        bool Welbeno => !Pdk && !Ddz && !Ncgz;

        public override int Seats => Pdk || Ddz ? 3 : 4;

        /// <summary>3..K, A, 2, black joker, red joker as 0..14.</summary>
        static int Order(int card) => card > 52 ? card - 40 : (card - 1) % 13 < 2 ? (card - 1) % 13 + 11 : (card - 1) % 13 - 2;

        static string Cards(IEnumerable<int> cards) => string.Join(";", cards);

        public override async Task Start()
        {
            int decks = Ncgz ? 2 : Welbeno ? 3 : 1;
            var deck = Shuffled(Enumerable.Range(0, decks).SelectMany(_ => Enumerable.Range(1, Pdk ? 52 : 54)));
            int size = Sign == "3DPDK15" ? 15 : Pdk ? 16 : Ddz ? 17 : deck.Count / Seats;
            for (int s = 0; s < Seats; s++)
            {
                hands[s].AddRange(deck.Skip(s * size).Take(size).OrderBy(Order));
                await Link.Say("<sg_Fa_Pai>", new object[] { s }.Concat(hands[s].Cast<object>()).ToArray());
            }
            if (Ddz)
            {
                hands[0].AddRange(deck.Skip(Seats * size).Take(3));
                (bidding, key) = (true, key + 1);
                await Link.Say("<sg_JiaoFen_Select>", 0, 1, 0);
                _ = Timeout(key);
                return;
            }
            await Lead(0);
        }

        public override async Task Receive(string id, List<string> f)
        {
            if (id == "<cg_JiaoFen_Select>" && bidding)
            {
                await Bid(int.Parse(f[3]));
                return;
            }
            if (turn != 0 || bidding) return;
            if (id == "<cg_Da_Pai>")
            {
                var cards = f[Welbeno ? 5 : 3].Split(';', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                if (cards.Count == 0 || cards.Any(c => !hands[0].Contains(c))) return;
                await Play(0, cards);
            }
            else if (id == "<cg_Null_Pai>" && lastSeat >= 0) await Pass(0);
            else return;
            await Turns();
        }

        /// <summary>The user's bid (the robots pass): the user is the landlord and takes the base cards.</summary>
        async Task Bid(int score)
        {
            bidding = false;
            bid = Math.Max(1, score);
            await Link.Say("<sg_JiaoFen>", 0, score);
            for (int s = 1; s < Seats; s++)
            {
                await Robot();
                await Link.Say("<sg_JiaoFen>", s, 0);
            }
            await Link.Say("<sg_JiaoFen_Result>", 0, 0, bid);
            await Link.Say("<sg_Base_Pai_Get>", 0, Cards(hands[0].Skip(17)));
            hands[0].Sort((a, b) => Order(a) - Order(b));
            // The 倒/反 step: each farmer is offered his 倒 (DaoFanType 1) and the robots let it pass (0), so the landlord has no 反.
            for (int s = 1; s < Seats; s++)
            {
                await Link.Say("<sg_DaoFan_Select>", s, 1);
                await Robot();
                await Link.Say("<sg_DaoFan_Select>", s, 0);
            }
            await Lead(0);
        }

        async Task Lead(int seat)
        {
            leader = turn = seat;
            lastSeat = lastOrder = -1;
            lastCount = passes = 0;
            await Turns();
        }

        /// <summary>The robots' moves until the user's turn (prompted) or the end.</summary>
        async Task Turns()
        {
            while (!Over && turn != 0)
            {
                await Robot();
                var move = Move(turn);
                if (move == null) await Pass(turn);
                else await Play(turn, move);
            }
            if (Over) return;
            var mine = Options(0);
            string prompt = Pdk || Ddz || Ncgz
                ? string.Join("|", mine.Select(o => new string(Units[o.order], o.count)))
                : lastSeat < 0 ? "B01" : string.Join("|", mine.Select(o => "R" + o.count.ToString("00") + Units[o.order]));
            if (mine.Count == 0 && (Pdk || Ncgz))
            {
                await Pass(0);
                await Turns();
                return;
            }
            key++;
            if (Pdk) await Link.Say("<sg_Da_Pai_Select>", 0, lastSeat < 0, Cards(Move(0)), prompt);
            else if (Welbeno) await Link.Say("<sg_Da_Pai_Select>", 0, 0, "k" + key, lastSeat < 0, prompt);
            else await Link.Say("<sg_Da_Pai_Select>", 0, lastSeat < 0, prompt);
            _ = Timeout(key);
        }

        /// <summary>A prompt (the bid or a turn) the user lets pass: the server takes over his turns (telling the room) and plays them as a robot would.</summary>
        async Task Timeout(int prompted)
        {
            await Task.Delay(Delegated ? RoomServer.RobotMs : RoomServer.TurnMs);
            if (Over || turn != 0 || key != prompted) return;
            if (!Delegated) await Link.Say("<sg_Svr_Replace>", 0, 1);
            Delegated = true;
            if (bidding)
            {
                await Bid(1);
                return;
            }
            var move = Move(0);
            if (move == null) await Pass(0);
            else await Play(0, move);
            await Turns();
        }

        /// <summary>The move a robot (or the server, for the user) makes: the lowest group the seat may play, or null to pass.</summary>
        List<int> Move(int seat)
        {
            var options = Options(seat);
            return options.Count == 0 ? null : hands[seat].Where(c => Order(c) == options[0].order).Take(options[0].count).ToList();
        }

        /// <summary>The groups a seat may play, lowest first: any it holds when leading, else as many of a higher rank.</summary>
        List<(int order, int count)> Options(int seat)
        {
            var groups = hands[seat].GroupBy(Order).OrderBy(g => g.Key);
            if (lastSeat < 0) return groups.SelectMany(g => Enumerable.Range(1, g.Count()).Select(n => (g.Key, n))).ToList();
            return groups.Where(g => g.Key > lastOrder && g.Count() >= lastCount).Select(g => (g.Key, lastCount)).ToList();
        }

        async Task Play(int seat, List<int> cards)
        {
            foreach (var c in cards) hands[seat].Remove(c);
            int n = cards.Count, order = cards.Max(Order);
            if (Pdk) await Link.Say("<sg_Da_Pai>", seat, Cards(cards), Math.Min(n, 4) - 1, 0, -1);
            else if (Ddz) await Link.Say("<sg_Da_Pai>", seat, Cards(cards), Math.Min(n, 4) - 1, n >= 4, -1);
            else if (Ncgz) await Link.Say("<sg_Da_Pai>", seat, Cards(cards), n >= 4 ? 4 : n - 1, 0, 0, 0, 0, hands[seat].Count);
            else await Link.Say("<sg_Da_Pai>", seat, Cards(cards), Math.Min(n, 11));
            (lastSeat, lastOrder, lastCount, passes) = (seat, order, n, 0);
            if (hands[seat].Count == 0) await End(seat);
            else turn = (seat + 1) % Seats;
        }

        async Task Pass(int seat)
        {
            await Link.Say("<sg_Null_Pai>", seat);
            turn = (seat + 1) % Seats;
            if (++passes < Seats - 1) return;
            if (Pdk || Ddz) await Link.Say("<sg_Da_Pai_Result>");
            else await Link.Say("<sg_Da_Pai_Result>", lastSeat, 0, "");
            leader = turn = lastSeat;
            lastSeat = lastOrder = -1;
            lastCount = passes = 0;
        }

        async Task End(int winner)
        {
            var money = new long[Seats];
            for (int s = 0; s < Seats; s++)
                if (s != winner)
                {
                    money[s] = -hands[s].Count * bid;
                    money[winner] += hands[s].Count * bid;
                }
            if (Pdk)
            {
                for (int s = 0; s < Seats; s++) await Link.Say("<sg_Hand_Pai>", s, Cards(hands[s]));
                await Link.Say("<sg_Win_Fan>", new object[] { winner }.Concat(Enumerable.Range(0, Seats)
                    .Select(s => (object)$"{s};{Math.Abs(money[s])};1;0;{Math.Abs(money[s])}")).ToArray());
            }
            else if (Ddz)
            {
                await Link.Say("<sg_Win_Fan>", new object[] { 0, winner == 0, bid, 0, 0 }
                    .Concat(Enumerable.Range(0, Seats).SelectMany(s => new object[] { s, money[s] })).ToArray());
            }
            else if (Ncgz)
            {
                await Link.Say("<sg_Win_Fan>", Enumerable.Range(0, Seats)
                    .Select(s => (object)$"{s};0;0;0;0;0;0;0;{bid};{money[s]}").ToArray());
            }
            else
            {
                await Link.Say("<sg_Win_Fan>", winner, 0, 1, string.Join(";", money));
            }
            await Settle(money);
        }
    }
}
