/*
 * Measures request-to-response latency for registered TCP message heads and passes connection
 * lifecycle events to an optional telemetry tracker. Count registers one watcher per send head.
 * Request timestamps each outgoing message whose head is watched. Response matches the oldest
 * pending entry by its receive head and reports either a latency or a timeout, then sweeps out
 * expired entries flagged respWhenTimeout. Reset reports every pending request that is past its
 * timeout and then drops all of them. Latency and timeout reports go out only after InitTelemetry
 * has set the game name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Components.NetWork;

namespace Components.GameLib.GameEngine.Network
{
    public class TcpConnTracker
    {
        /// <summary>
        /// Keyed by send head. A second Count for the same head is ignored, so the first
        /// registration's receive head and timeout stay in force.
        /// </summary>
        private readonly Dictionary<string, Watcher> _watchers = new Dictionary<string, Watcher>();
        /// <summary>
        /// Pending requests in send order, each with its Stopwatch tick at send time. Repeated
        /// sends of the same head are kept as separate entries.
        /// </summary>
        private readonly List<(Watcher, long)> _reqs = new List<(Watcher, long)>();
        /// <summary>
        /// Stays null unless InitTelemetry runs, which turns every On* forwarder below into a
        /// no-op.
        /// </summary>
        private ConnTelemetryTracker _telemetry;
        private string _game;

        /// <summary>
        /// 机器人等不需要遥测的场景不调用此方法，保持null
        /// </summary>
        public void InitTelemetry(string game, string server, string lib = "dotnet")
        {
            _game = game;
            _telemetry = ConnTelemetryTracker.ForGame(game, server, lib);
        }

        public void OnConnecting(bool isReconnect) => _telemetry?.OnConnecting(isReconnect);

        public void OnConnected() => _telemetry?.OnConnected();

        public void OnDisconnected(string reason) => _telemetry?.OnDisconnected(reason);

        public void OnError(string errorType) => _telemetry?.OnError(errorType: errorType);

        public void OnHeartbeatLatency(float latencyMs) => _telemetry?.OnHeartbeatLatency(latencyMs);

        public void OnHeartbeatTimeout() => _telemetry?.OnError(errorType: "heartbeat_timeout");

        public void OnHeartbeatDead() => _telemetry?.OnError(errorType: "heartbeat_dead");


        /// <param name="timeoutMs">在规定时间内收到响应才认为成功，否则认为失败（超时）</param>
        public void Count(string sendHead, string recvHead, int timeoutMs, bool respWhenTimeout = false)
        {
            if (_watchers.ContainsKey(sendHead))
                return;
            _watchers.Add(sendHead, new Watcher
            {
                sendHead = sendHead,
                recvHead = recvHead,
                timeoutMs = timeoutMs,
                respWhenTimeout = respWhenTimeout,
            });
        }

        /// <summary>
        /// Heads with no registered watcher are not tracked at all.
        /// </summary>
        internal void Request(string head)
        {
            if (_watchers.TryGetValue(head, out var watcher))
            {
                _reqs.Add((watcher, Stopwatch.GetTimestamp()));
            }
        }

        internal void Response(string head)
        {
            var now = Stopwatch.GetTimestamp();
            // Only the first matching entry is consumed, so two pending requests that share a
            // receive head are answered first in, first out.
            for (int i = 0; i < _reqs.Count; i++)
            {
                if (_reqs[i].Item1.recvHead == head)
                {
                    var ms = ElapsedMs(_reqs[i].Item2, now);
                    // With timeoutMs 500, a reply after 480 ms reports a latency of 480. A reply
                    // after 520 ms still removes the entry, but it counts as a timeout.
                    if (ms <= _reqs[i].Item1.timeoutMs)
                        ReportDelay(_reqs[i].Item1.sendHead, ms);
                    else
                        ReportTimeout(_reqs[i].Item1.sendHead);
                    _reqs.RemoveAt(i);
                    break;
                }
            }

            // This sweep runs on every response, whatever its head, so expired requests are
            // cleared only when some reply arrives.
            for (int i = 0; i < _reqs.Count; i++)
            {
                if (_reqs[i].Item1.respWhenTimeout && ElapsedMs(_reqs[i].Item2, now) > _reqs[i].Item1.timeoutMs)
                {
                    ReportTimeout(_reqs[i].Item1.sendHead);
                    _reqs.RemoveAt(i);
                    // Steps back because RemoveAt shifts the next entry into index i.
                    i--;
                }
            }
        }

        internal void Reset()
        {
            var now = Stopwatch.GetTimestamp();
            foreach (var req in _reqs)
            {
                // Uses >= where Response uses >, so a request at exactly its timeout counts as
                // timed out on reset but not in a response sweep. Entries still under their
                // timeout are discarded with no report.
                if (ElapsedMs(req.Item2, now) >= req.Item1.timeoutMs)
                {
                    ReportTimeout(req.Item1.sendHead);
                }
            }

            _reqs.Clear();
        }

        void ReportDelay(string reqHead, double delayMs)
        {
            try
            {
                // _game is set only by InitTelemetry, so without that call nothing is reported.
                if (_game == null)
                    return;
                App.uniReport.Telemetry?.Timing("tcp_request_latency", delayMs,
                    ("game", _game), ("operation", SafeOperation(reqHead)));
            }
            catch (Exception ex)
            {
                // Reporting failures are logged and swallowed, so they do not propagate to the
                // caller of Response or Reset.
                DebugWrapper.LogError($"#TcpConnTracker# report error: {ex.Message}");
            }
        }

        void ReportTimeout(string reqHead)
        {
            try
            {
                if (_game == null)
                    return;
                App.uniReport.Telemetry?.Increment("conn_error_count",
                    new[] { ("protocol", "tcp"), ("host", _game), ("error_type", "request_timeout") });
            }
            catch (Exception ex)
            {
                DebugWrapper.LogError($"#TcpConnTracker# report error: {ex.Message}");
            }
        }

        /// <summary>
        /// Strips angle brackets from both ends, so "&lt;Login&gt;" becomes "Login". A null head
        /// becomes "unknown".
        /// </summary>
        static string SafeOperation(string operation)
        {
            return operation?.Trim('<', '>') ?? "unknown";
        }

        /// <summary>
        /// Converts a Stopwatch tick difference to milliseconds. For example, 30000 ticks at a
        /// frequency of 10,000,000 give 3 ms.
        /// </summary>
        static double ElapsedMs(long startTicks, long endTicks)
        {
            return (endTicks - startTicks) * 1000.0 / Stopwatch.Frequency;
        }

        class Watcher
        {
            public string sendHead;
            public string recvHead;
            public int timeoutMs;
            public bool respWhenTimeout;
        }
    }
}
