// The server stand-in's telemetry backends (not the real collectors): the HTTP metrics and log backends the telemetry
// cache `start/` writes names on 127.0.0.1 (`/metrics`, StatsD lines; `/log`, one JSON log entry a line). Each batch
// is taken and logged with its count of lines; nothing is kept.
using System;
using System.Threading.Tasks;

namespace Server
{
    public static class Telemetry
    {
        public static void Register(StandIn server)
        {
            server.Map("127.0.0.1", "POST", "/metrics", call => Batch(call, "metric lines"));
            server.Map("127.0.0.1", "POST", "/log", call => Batch(call, "log entries"));
        }

        static Task Batch(Call call, string what)
        {
            call.Server.Log($"telemetry: {call.Text.Split('\n', StringSplitOptions.RemoveEmptyEntries).Length} {what}");
            return call.Plain(200, "");
        }
    }
}
