// The room stand-in's mahjong table (CSMJ, ZZMJ, HZZZMJ, NCMJ; not the real game server): dice, 13 tiles a seat and a
// 14th to the dealer (the user), who discards first; then each seat in turn draws and discards. A hand of four sets and a pair (or seven pairs) wins: a robot takes its own draw
// or a discard, the user is asked (win or pass) on his draw or on a discard. Robots discard their loneliest tile; a turn
// or an offer the user lets pass is played for him so, as a game server's trustee does. The winner takes 2 from each
// seat on his own draw, 3 from the discarder on a discard; a wall drawn out is a draw. CSMJ's win draws two birds, shown
// with the settlement (they change no money here).
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Server.Rooms
{
    public sealed class MahjongTable : RoomServer.Table
    {
        readonly List<int>[] hands = { new List<int>(), new List<int>(), new List<int>(), new List<int>() };
        List<int> wall;
        int turn, key, offered = -1, offeredFrom = -1;

        public MahjongTable(RoomServer.Link link, string sign) : base(link, sign) { }

        public override int Seats => 4;

        bool Ncmj => Sign == "3DNCMJ";
        bool Zzmj => Sign == "3DZZMJ" || Sign == "3DHZZZMJ";

        public override async Task Start()
        {
            int kinds = Ncmj ? 34 : 27;
            var tiles = Enumerable.Range(1, kinds).Concat(Sign == "3DHZZZMJ" ? new[] { 32 } : new int[0]);
            wall = Shuffled(tiles.SelectMany(t => Enumerable.Repeat(t, 4)));
            if (Ncmj)
            {
                await Link.Say("<sg_Dice_Drop>", 0, Rng.Next(1, 7), Rng.Next(1, 7));
                await Link.Say("<sg_Dice_Drop>", 0, Rng.Next(1, 7), Rng.Next(1, 7));
            }
            else await Link.Say("<sg_Dice_Drop>", 0, Rng.Next(1, 1000));
            for (int s = 0; s < Seats; s++)
                hands[s].AddRange(Take(13).OrderBy(t => t));
            int first = Take(1)[0];
            hands[0].Add(first);
            for (int s = 0; s < Seats; s++)
                await Link.Say("<sg_Fa_Pai>", new object[] { s }.Concat(hands[s].Cast<object>()).ToArray());
            turn = 0;
            await Turn(0, first);
        }

        List<int> Take(int n)
        {
            var taken = wall.Take(n).ToList();
            wall.RemoveRange(0, taken.Count);
            return taken;
        }

        public override async Task Receive(string id, List<string> f)
        {
            if (offered >= 0 && (id == "<cg_Win_Pai>" || id == "<cg_Null_Pai>") && f[3] == key.ToString())
            {
                key++;
                await Answer(id == "<cg_Win_Pai>");
            }
            else if (id == "<cg_Da_Pai>" && turn == 0 && offered < 0 && hands[0].Contains(int.Parse(f[3])))
            {
                key++;
                await Discard(0, int.Parse(f[3]));
            }
        }

        async Task Answer(bool win)
        {
            int tile = offered, from = offeredFrom;
            offered = offeredFrom = -1;
            await Link.Say("<sg_Select_Action_Cancel>", 0);
            if (win) await Win(0, tile, from);
            else if (from != 0) await Draw((from + 1) % Seats);
            else _ = Timeout(++key);
        }

        /// <summary>A turn or an offer the user lets pass: the server takes over his turns (telling the room) and plays them as a robot would.</summary>
        async Task Timeout(int prompted)
        {
            await Task.Delay(Delegated ? RoomServer.RobotMs : RoomServer.TurnMs);
            if (Over || key != prompted) return;
            key++;
            if (!Delegated) await Link.Say("<sg_Svr_Replace>", 0, 1);
            Delegated = true;
            if (offered >= 0) await Answer(true);
            else await Discard(0, Loneliest(hands[0]));
        }

        async Task Draw(int seat)
        {
            turn = seat;
            if (wall.Count == 0)
            {
                Over = true;
                Records.Played(Link.User, System.Guid.NewGuid().ToString("N"), 0, Sign, "nil");
                await Link.Say("<sg_Win_None>", 0);
                await Link.Say("<sg_Win_Balance>");
                return;
            }
            int tile = Take(1)[0];
            hands[seat].Add(tile);
            await Link.Say("<sg_Seize_Pai>", seat, tile, 0, 0);
            await Turn(seat, tile);
        }

        /// <summary>The seat's turn with the tile it took: the user is asked to win or discard, a robot wins or discards.</summary>
        async Task Turn(int seat, int tile)
        {
            await Link.Say("<sg_Hit_ActivePlayer>", seat);
            if (seat == 0)
            {
                if (Wins(hands[0])) await Offer(tile, 0);
                else key++;
                _ = Timeout(key);
                return;
            }
            await Robot();
            if (Wins(hands[seat])) await Win(seat, tile, seat);
            else await Discard(seat, Loneliest(hands[seat]));
        }

        async Task Discard(int seat, int tile)
        {
            hands[seat].Remove(tile);
            await Link.Say("<sg_Da_Pai>", seat, tile);
            for (int s = (seat + 1) % Seats; s != seat; s = (s + 1) % Seats)
            {
                if (!Wins(hands[s].Append(tile).ToList())) continue;
                if (s == 0)
                {
                    await Offer(tile, seat);
                    _ = Timeout(key);
                    return;
                }
                hands[s].Add(tile);
                await Win(s, tile, seat);
                return;
            }
            await Draw((seat + 1) % Seats);
        }

        /// <summary>Asks the user whether he wins with the tile (his draw, or another seat's discard).</summary>
        async Task Offer(int tile, int from)
        {
            (offered, offeredFrom) = (tile, from);
            key++;
            if (Zzmj) await Link.Say("<sg_Select_Action>", 0, key, tile, 0, 1);
            else await Link.Say("<sg_Select_Action>", 0, key, tile, 0, 1, 0);
        }

        async Task Win(int winner, int tile, int loser)
        {
            if (winner == 0 && loser != 0) hands[0].Add(tile);
            var money = new long[Seats];
            for (int s = 0; s < Seats; s++)
                if (s != winner && (loser == winner || s == loser))
                {
                    money[s] = loser == winner ? -2 : -3;
                    money[winner] -= money[s];
                }
            await Link.Say("<sg_Win_Pai>", winner, tile, loser);
            for (int s = 0; s < Seats; s++)
            {
                var hand = hands[s].ToList();
                if (s == winner) hand.Remove(tile);
                await Link.Say("<sg_Hand_Pai>", s, string.Join(";", hand));
            }
            // CSMJ's birds: two tiles from the wall (the winning tile when it is drawn out), each on the seat its number counts
            // to from the winner; a bird on the winner or the loser hits.
            if (Sign == "3DCSMJ")
                foreach (var bird in Take(2).Concat(new[] { tile, tile }).Take(2))
                {
                    int seat = (winner + (bird - 1) % 9) % Seats;
                    await Link.Say("<sg_Bird_Pai>", bird, seat, seat == winner ? 0 : seat == loser ? 1 : 2);
                }
            for (int s = 0; s < Seats; s++)
            {
                if (Ncmj) await Link.Send("<sg_Win_Fan>", s, 0, 1, string.Join(";", money));
                else if (Zzmj) await Link.Say("<sg_Win_Fan>", s, money[s], 0, 0);
                else await Link.Say("<sg_Win_Fan>", s, money[s], 0, money[s]);
            }
            await Settle(money);
        }

        /// <summary>Four sets (three alike, or a run of one suit) and a pair, or seven pairs.</summary>
        static bool Wins(List<int> hand)
        {
            if (hand.Count % 3 != 2) return false;
            var counts = new int[43];
            foreach (var t in hand) counts[t]++;
            if (hand.Count == 14 && counts.All(c => c == 0 || c == 2 || c == 4)) return true;
            for (int p = 1; p < 43; p++)
            {
                if (counts[p] < 2) continue;
                counts[p] -= 2;
                bool sets = Sets(counts);
                counts[p] += 2;
                if (sets) return true;
            }
            return false;
        }

        static bool Sets(int[] counts)
        {
            int t = System.Array.FindIndex(counts, c => c > 0);
            if (t < 0) return true;
            if (counts[t] >= 3)
            {
                counts[t] -= 3;
                bool rest = Sets(counts);
                counts[t] += 3;
                if (rest) return true;
            }
            if (t <= 27 && (t - 1) % 9 <= 6 && counts[t + 1] > 0 && counts[t + 2] > 0)
            {
                counts[t]--; counts[t + 1]--; counts[t + 2]--;
                bool rest = Sets(counts);
                counts[t]++; counts[t + 1]++; counts[t + 2]++;
                if (rest) return true;
            }
            return false;
        }

        /// <summary>The tile with the fewest like or neighbouring tiles in the hand.</summary>
        static int Loneliest(List<int> hand) => hand.OrderBy(t =>
            3 * (hand.Count(x => x == t) - 1)
            + (t <= 27 ? hand.Count(x => x != t && (x - 1) / 9 == (t - 1) / 9 && System.Math.Abs(x - t) <= 2) : 0)).ThenByDescending(t => t).First();
    }
}
