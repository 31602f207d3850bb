// The server stand-in's console start: `dotnet run --project stubs/Server -- --port 8800` serves on 127.0.0.1 until
// stopped (`--room-seed N`: the older rooms' shuffles from seed N, the same deal each table; `--free-gender-seeds`:
// a user with no gender creates an avatar at login; `--turn-seconds S`: the Clojure games' turn, 15 s unless set); the
// app reaches it through STANDIN_SERVER=http://127.0.0.1:8800 (stubs/UnityEngine/Core/StandInServer.cs).
using System;
using System.Globalization;
using System.Threading;

namespace Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8800;
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--port") port = int.Parse(args[++i], CultureInfo.InvariantCulture);
                else if (args[i] == "--room-seed") Rooms.RoomServer.Seed = int.Parse(args[++i], CultureInfo.InvariantCulture);
                else if (args[i] == "--turn-seconds") Games.TurnMs = (int)(double.Parse(args[++i], CultureInfo.InvariantCulture) * 1000);
            AppStart.FreeGenderSeeds = Array.IndexOf(args, "--free-gender-seeds") >= 0;
            using var server = StandIn.Start(port, Console.Out);
            Console.WriteLine($"stand-in server on {server.Url} (rooms' TCP on 127.0.0.1:{server.TcpPort}); set {StandIn.Variable}={server.Url}");
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
            stop.Wait();
            return 0;
        }
    }
}
