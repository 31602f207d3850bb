/*
 * Keeps the latest connection state and counters for one socket and forwards each event to an
 * optional telemetry tracker. OnCreate decides whether a connection is a reconnect for the same
 * user. A repeated username refreshes the timestamp and increments ReconnectTimes, while a new
 * username starts fresh stats. Sending or receiving marks the connection live; errors and
 * disconnects clear that flag.
 */
using System;
using Components.NetWork;

namespace Components.ServerEvent.WebSocket
{
    // 保存最近的连接和isConnected
    public class ConnWatcher
    {
        /// <summary>
        /// Pairs a value with the local time it was recorded. ToString prints it as [HH:mm:ss]
        /// followed by the value, or an empty string when the value is null.
        /// </summary>
        public struct TimedData<T>
        {
            public T Data;
            public DateTime Time;

            public TimedData(T data)
            {
                Data = data;
                Time = DateTime.Now;
            }

            public override string ToString()
            {
                return Data is not null ? $"[{Time:HH:mm:ss}]{Data}" : string.Empty;
            }
        }

        public TimedData<string> LastConnect, LastError;

        public int ReconnectTimes;

        public double LatencyMs;
        public int SendCount, RecvCount;
        public bool IsConnected;

        // 流式遥测埋点追踪器
        private ConnTelemetryTracker _telemetry;

        /// <summary>
        /// 初始化流式遥测 tracker。
        /// </summary>
        /// <param name="url">WebSocket 连接 URL</param>
        /// <param name="lib">连接方 owner 标签</param>
        public void InitTelemetry(string url, string lib)
        {
            // Until this is called the tracker is null, and every telemetry forward below is
            // skipped.
            _telemetry = new ConnTelemetryTracker("ws", url, lib);
        }

        public void OnCreate(string username)
        {
            IsConnected = false;

            // 需要在写入 LastConnect 之前判断"是否重连"：LastConnect.Data == username 且之前至少连过一次
            _telemetry?.OnConnecting(LastConnect.Data == username && ReconnectTimes > 0);

            if (LastConnect.Data == username)
            {
                LastConnect.Time = DateTime.Now;
                ++ReconnectTimes;
            }
            else
            {
                // A different user resets latency and message counts. ReconnectTimes is not reset
                // here, so it keeps counting across users.
                LastConnect = new TimedData<string>(username);
                LatencyMs = 0;
                SendCount = RecvCount = 0;
            }
        }

        public void OnConnected()
        {
            IsConnected = true;

            _telemetry?.OnConnected();
        }

        public void OnDisconnected(string reason)
        {
            IsConnected = false;

            _telemetry?.OnDisconnected(reason);
        }

        public void OnSend(string msg)
        {
            IsConnected = true;
            SendCount++;

            _telemetry?.OnMessageSent();
        }

        public void OnRecv(string msg)
        {
            IsConnected = true;
            RecvCount++;

            _telemetry?.OnMessageReceived();
        }

        public void OnHeartbeatLatency(double latencyMs)
        {
            LatencyMs = latencyMs;

            _telemetry?.OnHeartbeatLatency(latencyMs);
        }

        public void OnHeartbeatTimeout()
        {
            // A heartbeat timeout reaches telemetry as an error code with no exception and leaves
            // IsConnected unchanged.
            _telemetry?.OnError(null, "heartbeat_timeout", 0);
        }

        public void OnError(string err, Exception ex = null)
        {
            IsConnected = false;
            LastError = new TimedData<string>(err);

            _telemetry?.OnError(ex, null, 0);
        }
    }
}
