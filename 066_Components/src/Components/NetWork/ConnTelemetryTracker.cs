/*
 * Records lifecycle metrics for one long-lived connection and sends them to
 * App.uniReport.Telemetry, skipping reports when that is null. The tracker keeps state between
 * calls: OnConnecting stamps the attempt start and the reconnect flag, and OnConnected marks the
 * link as up and starts the session clock. OnDisconnected reports the session length once, and
 * OnError uses the connected flag to decide whether the failure also counts as a failed connect
 * attempt. Every metric carries the protocol, host and library labels fixed at construction.
 */
using System;
using System.Diagnostics;
using Components.UniReport;
using Components.UniReport.Reporter;
using Nornerio.Protocol.HTTP;
using NetworkException = Nornerio.Protocol.HTTP.NetworkException;

namespace Components.NetWork
{
    /// <summary>
    /// 长连接连接遥测埋点（TCP / WSS 均适用）
    /// 封装 conn_connect_count、conn_connect_duration、conn_session_duration、
    /// conn_message_recv_count/send_count、conn_error_count 六个连接生命周期指标，
    /// 以及 conn_heartbeat_latency（业务层主动推送）的上报逻辑，供传输层和业务层复用
    /// 使用方式：
    /// - 传输层在连接生命周期入口分别调用 OnConnecting / OnConnected /
    /// OnDisconnected / OnMessageReceived / OnMessageSent / OnError
    /// - 业务层心跳测量结果通过 OnHeartbeatLatency 上报
    /// - errorType 为 null 时按异常类型分类：network / timeout / tls / unknown
    /// </summary>
    public class ConnTelemetryTracker
    {
        /// <summary>设为 false 可关闭收发消息计数，降低上报量</summary>
        public static bool CountIoEnabled = true;

        /// <summary>
        /// Appears only as the url label on error logs; the host label may differ from it, as
        /// ForGame shows.
        /// </summary>
        private readonly string _url;
        private readonly (string, string)[] _baseLabels;
        /// <summary>
        /// Stopwatch timestamps, where 0 means "not started". Connect-start is never cleared after
        /// being set, while session-start is reset to 0 when a session ends.
        /// </summary>
        private long _connectStartTicks;
        private long _sessionStartTicks;
        /// <summary>
        /// Reconnect flag from the latest OnConnecting, reported as is_reconnect on the connect
        /// count for both success and failure.
        /// </summary>
        private bool _isReconnect;
        /// <summary>
        /// Set only between OnConnected and the next OnConnecting or OnDisconnected; OnError checks
        /// it to avoid counting a failed connect on a live session.
        /// </summary>
        private bool _connected;

        // host 标签从 url 解析
        public ConnTelemetryTracker(string protocol, string url, string lib)
            : this(protocol, new Uri(url).Host, url, lib) { }

        // host 标签与 url 分开传入，url 作为错误日志中的连接外部节点
        private ConnTelemetryTracker
            (string protocol, string host, string url, string lib)
        {
            // The url is stored as given; the public constructor has already parsed it with new
            // Uri, which throws on a malformed string.
            _url = url;
            _baseLabels = new[]
            {
                ("protocol", protocol),
                ("host", host),
                ("comm_lib", lib),
            };
        }

        /// <summary>
        /// 游戏长连接专用（host 标签取游戏域名 game，降低时间序列基数；url 仍作为错误日志中的连接外部节点）
        /// 使用方式：
        /// _connTelemetry = ConnTelemetryTracker.ForGame(业务层游戏域名, 服务器域名, 当前通讯方案字符串)
        /// </summary>
        public static ConnTelemetryTracker ForGame(string game, string server, string lib) =>
            new ConnTelemetryTracker(protocol: "tcp", host: game, url: server, lib: lib);

        /// <summary>发起连接时调用</summary>
        public void OnConnecting(bool isReconnect)
        {
            _isReconnect = isReconnect;
            _connected = false;
            // Restarting the connect clock on every attempt means durations measure only the
            // current attempt, not time spent on earlier retries.
            _connectStartTicks = Stopwatch.GetTimestamp();
        }

        /// <summary>连接建立成功时调用</summary>
        public void OnConnected()
        {
            _connected = true;
            _sessionStartTicks = Stopwatch.GetTimestamp();
            // Connect duration runs from the last OnConnecting to now; if OnConnecting was never
            // called, the start is 0 and the value is meaningless.
            var duration = ElapsedMs(_connectStartTicks);
            var telemetry = App.uniReport.Telemetry;
            telemetry?.Increment(
                "conn_connect_count",
                _baseLabels.With(
                    ("result", "success"),
                    ("is_reconnect", _isReconnect.ToString().ToLowerInvariant())
                ));
            telemetry?.Timing(
                "conn_connect_duration",
                duration,
                _baseLabels.With(("result", "success"))
            );
        }

        /// <summary>会话正常或异常关闭时调用（异常关闭同时计 error_count，调用方在错误处另调 OnError）</summary>
        public void OnDisconnected(string closeReason)
        {
            // Guards against reporting twice: the first call reports and zeroes the start, so a
            // second call, or one made before OnConnected, does nothing.
            if (_sessionStartTicks <= 0) return;
            var duration = ElapsedMs(_sessionStartTicks);
            _sessionStartTicks = 0;
            _connected = false;
            App.uniReport.Telemetry?.Timing(
                "conn_session_duration",
                duration,
                _baseLabels.With(("close_reason", closeReason))
            );
        }

        /// <summary>收到消息时调用（仅计次）</summary>
        public void OnMessageReceived()
        {
            if (!CountIoEnabled) return;
            App.uniReport.Telemetry?.Increment("conn_message_recv_count", _baseLabels);
        }

        /// <summary>发送消息时调用（仅计次）</summary>
        public void OnMessageSent()
        {
            if (!CountIoEnabled) return;
            App.uniReport.Telemetry?.Increment("conn_message_send_count", _baseLabels);
        }

        /// <summary>业务层主动推送心跳延迟</summary>
        public void OnHeartbeatLatency(double latencyMs)
        {
            App.uniReport.Telemetry?.Timing("conn_heartbeat_latency", latencyMs, _baseLabels);
        }

        /// <summary>
        /// 错误登记：统一计入 conn_error_count 并以 ExceptionSample 形式附 WARN 日志
        /// 使用方式：
        /// try { ... } catch(Exception ex) { _connTracker?.OnError(ex); throw; }
        /// serverClose 场景：_connTracker?.OnError(null, "server_close")
        /// </summary>
        public void OnError(Exception ex = null, string errorType = null, int statusCode = 0)
        {
            try
            {
                // An explicit errorType overrides classification; with both ex and errorType null,
                // the result is "unknown".
                var type = errorType ?? ClassifyException(ex);
                var telemetry = App.uniReport.Telemetry;

                // 未成功连接即失败：补记这次失败尝试，使 conn_connect_count 覆盖"所有尝试连接"（成功 + 所有失败阶段）
                // 已 OnConnected 的连接中途错误由 OnDisconnected 收尾兜底，此处不重复计数，避免双计
                if (!_connected && _connectStartTicks > 0)
                {
                    var connectDuration = ElapsedMs(_connectStartTicks);
                    telemetry?.Increment(
                        "conn_connect_count",
                        _baseLabels.With(
                            ("result", "fail"),
                            ("is_reconnect", _isReconnect.ToString().ToLowerInvariant())
                        ));
                    telemetry?.Timing(
                        "conn_connect_duration",
                        connectDuration,
                        _baseLabels.With(("result", "fail"))
                    );
                }

                // A status_code label is added only for positive codes, so the default 0 leaves it
                // off.
                if (statusCode > 0)
                {
                    telemetry?.Increment("conn_error_count", _baseLabels.With(
                        ("error_type", type),
                        ("status_code", statusCode.ToString())
                    ));
                }
                else
                {
                    telemetry?.Increment("conn_error_count", _baseLabels.With(
                        ("error_type", type)
                    ));
                }

                if (ex != null)
                {
                    // status_code 非 0 时一并附在日志标签中
                    if (statusCode > 0)
                    {
                        telemetry?.Log(UnityTelemetry.Log.LogLevel.Warning, ex, _baseLabels.With(
                            ("url", _url),
                            ("error_type", type),
                            ("status_code", statusCode.ToString())
                        ));
                    }
                    else
                    {
                        telemetry?.Log(UnityTelemetry.Log.LogLevel.Warning, ex, _baseLabels.With(
                            ("url", _url),
                            ("error_type", type)
                        ));
                    }
                }
            }
            catch (Exception x)
            {
                // Telemetry failures are logged and swallowed so that error reporting never throws
                // into the transport code that called it.
                DebugWrapper.LogError("#ConnTelemetryTracker# error: " + x.Message);
            }
        }

        // network：非超时的 NetworkException / SocketException / 内层为 SocketException 的 IOException
        // timeout：连接超时或请求超时的 NetworkException
        // tls：类型名含 Tls / Ssl 的异常
        // unknown：无法分类的异常
        private static string ClassifyException(Exception ex)
        {
            // Task.Wait() 会把异常包在 AggregateException 里；取第一个 inner 做分类，避免全部归 unknown
            if (ex is AggregateException agg && agg.InnerExceptions.Count > 0)
                ex = agg.InnerExceptions[0];
            
            // Timeout NetworkExceptions are matched before the general NetworkException case; for
            // example, ConnectTimeout gives "timeout" and any other NetworkError gives "network".
            switch (ex)
            {
                case NetworkException ne when ne.Error == NetworkError.ConnectTimeout
                    || ne.Error == NetworkError.RequestTimeout:
                    return "timeout";
                case NetworkException _:
                case System.Net.Sockets.SocketException _:
                    return "network";
                case System.IO.IOException io when io.InnerException
                    is System.Net.Sockets.SocketException:
                    return "network";
                default:
                    // A null exception has no type name, so it falls to "unknown".
                    return IsTlsException(ex) ? "tls" : "unknown";
            }
        }

        // 用类型名判 SSL/TLS 异常
        private static bool IsTlsException(Exception ex)
        {
            var name = ex?.GetType().FullName;
            return name != null && (name.Contains("Tls") || name.Contains("Ssl"));
        }

        // 基于 Stopwatch 计算时长，单位 ms
        private static double ElapsedMs(long startTicks)
        {
            // Converts timestamp ticks to milliseconds; for example, with Frequency 10,000,000 and
            // a difference of 25,000,000 ticks, the result is 2500.0 ms.
            return (Stopwatch.GetTimestamp() - startTicks) * 1000.0 / Stopwatch.Frequency;
        }
    }
}
