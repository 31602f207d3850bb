using System;

namespace Components.UniReport.Reporter {
    /// <summary>
    /// 上报 backend 列表的运行时配置：缓存在 telemetry_config.json。
    ///
    /// metrics 和 log 各一份独立的发送配置，uri、protocol 均在各自的 backend 列表中。
    ///
    /// 服务器返回格式
    /// {:metrics
    ///   {:enable true,
    ///    :backend [{:uri "..." :protocol :http}
    ///              {:uri "..." :protocol :udp}
    ///              {:uri "..." :protocol :tcp}],
    ///    :flush-interval-s 15,
    ///    :batch-size 50},
    ///  :log
    ///   {:enable true,
    ///    :backend [{:uri "..." :protocol :http}],
    ///    :flush-interval-s 30,
    ///    :batch-size 20},
    ///  :count-io? true}
    /// </summary>
    [Serializable]
    public class TelemetryConfig {
        /// <summary>
        /// Used whenever the cache is empty or unreadable. This shared instance is returned
        /// directly, so mutating Current after such a load mutates Default.
        /// </summary>
        public static readonly TelemetryConfig Default = new TelemetryConfig {
            Metrics = new TelemetryChannelConfig {
                Backends = new[] {
                    new TelemetryBackend { Uri = "203.0.113.10:8125", Protocol = "tcp" },
                    new TelemetryBackend { Uri = "http://203.0.113.10/metrics", Protocol = "http" },
                    new TelemetryBackend { Uri = "203.0.113.10:8125", Protocol = "udp" }
                },
                FlushIntervalSeconds = 15,
                BatchSize = 50
            },
            Log = new TelemetryChannelConfig {
                Backends = new[] {
                    new TelemetryBackend { Uri = "http://203.0.113.10/log", Protocol = "http" }
                },
                FlushIntervalSeconds = 30,
                BatchSize = 20
            }
        };


        public TelemetryChannelConfig Metrics;

        public TelemetryChannelConfig Log;

        /// <summary>
        /// Defaults to true, matching the parse fallback when count-io? is absent.
        /// </summary>
        public bool CountIo = true;
    }

    [Serializable]
    public class TelemetryChannelConfig {
        /// <summary>
        /// Fields are public and the class is Serializable so JsonUtility can round-trip it through
        /// the cache file and equality check.
        /// </summary>
        public TelemetryBackend[] Backends;
        public int FlushIntervalSeconds;
        public int BatchSize;
        /// <summary>
        /// Defaults to true so a JSON cache missing the field still reads as enabled.
        /// </summary>
        public bool Enable = true;
    }

    [Serializable]
    public class TelemetryBackend {
        public string Uri;
        // "http" | "udp" | "tcp"
        public string Protocol;
    }
}
