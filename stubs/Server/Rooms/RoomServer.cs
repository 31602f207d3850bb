// The server stand-in's game server for the older rooms (PDK, DDZ, NCGZ, WELBENO, the mahjong games, the ZiPai
// games; not the real game server): the lobby's fields of these games point at the stand-in's TCP listener, where one
// link per room entry speaks the hall messages (logon by the token the HTTP login handed out, then the join) and then
// the room messages of one table: the user in seat 0, robots in the other seats. Frames are a u32 LE length and a body;
// the client's body is [pack id][text][8 digest bytes], the server's is the text alone: <id>field\rfield...
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Server.Rooms
{
    public static class RoomServer
    {
        /// <summary>The older rooms' games: the field's game type (ServerGameType's CommField name) and its seats.</summary>
        public static readonly (string type, int seats)[] Games =
        {
            ("pdk", 3), ("pdk15", 3), ("ddz", 3), ("ncgz", 4), ("welbeno", 4),
            ("csmj", 4), ("zzmj", 4), ("hzzzmj", 4), ("ncmj", 4), ("phz", 3), ("hgw", 3), ("byzp", 3),
        };

        /// <summary>How long a robot takes over its move.</summary>
        public static int RobotMs = 150;

        /// <summary>How long the user's turn lasts (the start's turn time) before the server plays for him.</summary>
        public static int TurnMs = 15000;

        /// <summary>The shuffles' seed (none: a new one each table).</summary>
        public static int? Seed;

        public static void Register(StandIn server)
        {
            for (int i = 0; i < Games.Length; i++)
                server.Store.Fields.Enqueue($"{{:field/id \"{100 + i}\" :field/name \"{Games[i].type.ToUpperInvariant()}\" :field/game-type :{Games[i].type} " +
                    $":field/global-queue? false :field/bet-count 1 :field/max-player {Games[i].seats} :field/player-count 0 " +
                    $":server/address \"127.0.0.1\" :server/port {server.TcpPort}}}");
            // The robots are users of their own, whose data the room asks the user service for; no one logs in as them.
            for (int seat = 1; seat < Games.Max(g => g.seats); seat++)
                server.Store.Register("robot" + seat, Guid.NewGuid().ToString("N"));
            server.OnTcp = client => new Link(server, client).Run();
        }

        /// <summary>The table of a game sign, or null for a sign this server does not play.</summary>
        static Table TableOf(string sign, Link link)
        {
            switch (sign)
            {
                case "3DPDK": case "3DPDK15": case "3DDDZ": case "3DNCGZ": case "3DSITUAN":
                    return new PokerTable(link, sign);
                case "3DCSMJ": case "3DZZMJ": case "3DHZZZMJ": case "3DNCMJ":
                    return new MahjongTable(link, sign);
                case "3DPHZ": case "3DHGW": case "3DBYZP":
                    return new ZiPaiTable(link, sign);
            }
            return null;
        }

        /// <summary>One room entry's TCP link: the hall part, then the table's.</summary>
        public sealed class Link
        {
            public const string Room = "r1";
            readonly StandIn server;
            readonly TcpClient client;
            readonly NetworkStream stream;
            readonly SemaphoreSlim gate = new SemaphoreSlim(1, 1);
            public string User, Sign;
            Table table;

            public Link(StandIn server, TcpClient client)
            {
                this.server = server;
                this.client = client;
                stream = client.GetStream();
            }

            public async Task Run()
            {
                try
                {
                    var head = new byte[4];
                    while (true)
                    {
                        await stream.ReadExactlyAsync(head, server.Stopping);
                        var body = new byte[BitConverter.ToInt32(head, 0)];
                        await stream.ReadExactlyAsync(body, server.Stopping);
                        if (body.Length < 9) continue;
                        var text = Encoding.UTF8.GetString(body, 1, body.Length - 9);
                        int end = text.IndexOf('>') + 1;
                        var fields = new List<string> { text.Substring(0, end) };
                        if (end < text.Length) fields.AddRange(text.Substring(end).Split('\r'));
                        server.Log("tcp <- " + string.Join(",", fields));
                        await Receive(fields[0], fields);
                    }
                }
                catch (Exception e) when (e is not OutOfMemoryException)
                {
                    if (e is not (System.IO.EndOfStreamException or OperationCanceledException or System.IO.IOException or ObjectDisposedException))
                        server.Log("tcp link: " + e);
                }
                finally
                {
                    client.Dispose();
                }
            }

            async Task Receive(string id, List<string> f)
            {
                switch (id)
                {
                    case "<ch_Logon>":
                        Sign = f.Count > 4 ? f[4] : null;
                        User = server.Store.UserOf(f.Count > 7 ? f[7] : null);
                        if (User == null) { await Send("<sh_Logon>", "token unknown"); return; }
                        if ((table = TableOf(Sign, this)) == null) { await Send("<sh_Logon>", "game unknown: " + Sign); return; }
                        await Send("<sh_Logon>", "success");
                        await Send("<sh_Init_Finish>");
                        await Seat();
                        return;
                    case "<c_Delay>":
                        await Send("<s_Delay>");
                        return;
                    case "<ch_Queue>":
                        await Send("<sh_Queue_Self>", f.Count > 1 ? f[1] : "0");
                        if (f.Count > 1 && f[1] == "1" && table != null && table.Over) await Seat();
                        return;
                    case "<cg_Qiju_PlayerOut>":
                        await Send("<sg_Qiju_PlayerOut>", Room, User, "0");
                        return;
                    case "<cg_Svr_Replace>":
                        if (table != null) table.Delegated = f[3] == "1";
                        await Send("<sg_Svr_Replace>", Room, f[2], f[3]);
                        return;
                    case "<ch_Living>": case "<cg_Chat>": case "<ch_Chat>":
                        return;
                }
                if (table != null && !table.Over) await table.Receive(id, f);
            }

            /// <summary>The join of the user in seat 0 and the robots, the start, and the table's first steps.</summary>
            async Task Seat()
            {
                table = TableOf(Sign, this);
                await Send("<sh_Qiju_Join_Self>", Room, User, 0, 0);
                for (int s = 0; s < table.Seats; s++) await Send("<sg_Qiju_Join>", Room, NameOf(s), s, 1);
                await Send("<sg_Begin_Play>", Room, 0, 0, 15000);
                await table.Start();
            }

            public string NameOf(int seat) => seat == 0 ? User : "robot" + seat;

            public async Task Send(string id, params object[] fields)
            {
                var text = id + string.Join("\r", fields.Select(v => v is bool b ? (b ? "1" : "0") : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)));
                var body = Encoding.UTF8.GetBytes(text);
                await gate.WaitAsync();
                try
                {
                    await stream.WriteAsync(BitConverter.GetBytes(body.Length));
                    await stream.WriteAsync(body);
                }
                finally { gate.Release(); }
                server.Log("tcp -> " + text.Replace('\r', ','));
            }

            /// <summary>The room message: the room name, then the fields.</summary>
            public Task Say(string id, params object[] fields) => Send(id, new object[] { Room }.Concat(fields).ToArray());
        }

        /// <summary>One family's table: its seats, its deal and turns, and its end with the round's money.</summary>
        public abstract class Table
        {
            protected readonly Link Link;
            protected readonly string Sign;
            protected readonly Random Rng = Seed == null ? new Random() : new Random(Seed.Value);
            public abstract int Seats { get; }
            public bool Over { get; protected set; }
            /// <summary>Whether the server plays the user's turns (after a turn let pass, until the user takes them back).</summary>
            public bool Delegated { get; set; }

            protected Table(Link link, string sign)
            {
                Link = link;
                Sign = sign;
            }

            public abstract Task Start();
            public abstract Task Receive(string id, List<string> f);

            protected Task Robot() => Task.Delay(RobotMs);

            protected List<int> Shuffled(IEnumerable<int> cards) => cards.OrderBy(_ => Rng.Next()).ToList();

            /// <summary>The money of the round by seat, then the balance that opens the settlement.</summary>
            protected async Task Settle(long[] money)
            {
                Over = true;
                Records.Played(Link.User, Guid.NewGuid().ToString("N"), 0, Sign, "nil", money[0]);
                await Link.Say("<sg_Win_MoneyChange>", money.Cast<object>().ToArray());
                await Link.Say("<sg_Win_Balance>");
            }
        }
    }
}
