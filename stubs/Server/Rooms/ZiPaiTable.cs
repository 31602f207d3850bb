// The room stand-in's ZiPai table (PHZ, HGW, BYZP; not the real game server): 20 cards a seat from four of each small
// and big 1..10, the dealer (the user) one more; then each seat in turn discards a card from the hand and the next seat
// draws one face up; a discard the user lets pass is made for him as a robot's, as a game server's trustee does. No
// claims are offered. When the wall is drawn out the round goes to the seat whose hand holds the most huxi (three
// alike, or 1-2-3 or 2-7-10 of one size: 3 small, 6 big), which takes 1 + huxi / 3 from each other seat.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Server.Rooms
{
    public sealed class ZiPaiTable : RoomServer.Table
    {
        readonly List<int>[] hands = { new List<int>(), new List<int>(), new List<int>() };
        List<int> wall;
        int turn, key, last;

        public ZiPaiTable(RoomServer.Link link, string sign) : base(link, sign) { }

        public override int Seats => 3;

        public override async Task Start()
        {
            wall = Shuffled(Enumerable.Range(1, 20).SelectMany(c => Enumerable.Repeat(c, 4)));
            for (int s = 0; s < Seats; s++)
            {
                hands[s].AddRange(wall.Skip(s * 20).Take(20).OrderBy(c => c));
                await Link.Say("<sg_Fa_Pai>", new object[] { s }.Concat(hands[s].Cast<object>()).ToArray());
            }
            wall.RemoveRange(0, Seats * 20);
            last = wall[0];
            wall.RemoveAt(0);
            hands[0].Add(last);
            await Link.Say("<sg_Fa_Pai_Last>", 0, last);
            await Link.Say("<sg_Fa_Pai_Last_InHand>");
            await Hit(0);
        }

        public override async Task Receive(string id, List<string> f)
        {
            if (id == "<cg_Da_Pai>" && turn == 0 && f[4] == key.ToString() && hands[0].Contains(int.Parse(f[3])))
            {
                key++;
                await Discard(0, int.Parse(f[3]));
            }
        }

        /// <summary>A discard the user lets pass: the server takes over his turns (telling the room) and discards as a robot would.</summary>
        async Task Timeout(int prompted)
        {
            await Task.Delay(Delegated ? RoomServer.RobotMs : RoomServer.TurnMs);
            if (Over || key != prompted) return;
            key++;
            if (!Delegated) await Link.Say("<sg_Svr_Replace>", 0, 1);
            Delegated = true;
            await Discard(0, Loneliest(hands[0]));
        }

        static int Loneliest(List<int> hand) => hand.OrderBy(c => hand.Count(x => x == c)).ThenBy(c => hand.Count(x => x % 10 == c % 10)).First();

        /// <summary>Asks the seat for a discard: the user by the prompt, a robot discards its loneliest card.</summary>
        async Task Hit(int seat)
        {
            turn = seat;
            key++;
            await Link.Say("<sg_ChooseHit>", key, seat);
            if (seat == 0)
            {
                _ = Timeout(key);
                return;
            }
            await Robot();
            await Discard(seat, Loneliest(hands[seat]));
        }

        async Task Discard(int seat, int card)
        {
            hands[seat].Remove(card);
            await Link.Say("<sg_Da_Pai>", seat, card, 1);
            int next = (seat + 1) % Seats;
            if (wall.Count == 0)
            {
                await End();
                return;
            }
            if (next != 0) await Robot();
            last = wall[0];
            wall.RemoveAt(0);
            await Link.Say("<sg_Seize_Pai>", next, last);
            await Hit(next);
        }

        async Task End()
        {
            var huxi = hands.Select(HuXi).ToArray();
            int winner = System.Array.IndexOf(huxi, huxi.Max()), tun = 1 + huxi[winner] / 3;
            var money = new long[Seats];
            for (int s = 0; s < Seats; s++)
                if (s != winner)
                {
                    money[s] = -tun;
                    money[winner] += tun;
                }
            await Link.Say("<sg_Win_Pai>", winner, last, winner);
            await Link.Say("<sg_Win_PaiXing>", huxi[winner], tun, 0);
            if (Sign == "3DBYZP") await Link.Say("<sg_Win_HuaYang>", 1, tun, 0, 0, 0);
            else await Link.Say("<sg_Win_HuaYang>", 1, tun, tun, 1);
            await Settle(money);
        }

        /// <summary>The huxi of a hand's groups: three alike first, then 1-2-3 and 2-7-10 runs of one size.</summary>
        static int HuXi(List<int> hand)
        {
            var counts = new int[21];
            foreach (var c in hand) counts[c]++;
            int huxi = 0;
            for (int c = 1; c <= 20; c++)
                if (counts[c] >= 3)
                {
                    counts[c] -= 3;
                    huxi += c > 10 ? 6 : 3;
                }
            foreach (var run in new[] { new[] { 1, 2, 3 }, new[] { 2, 7, 10 }, new[] { 11, 12, 13 }, new[] { 12, 17, 20 } })
                while (run.All(c => counts[c] > 0))
                {
                    foreach (var c in run) counts[c]--;
                    huxi += run[0] > 10 ? 6 : 3;
                }
            return huxi;
        }
    }
}
