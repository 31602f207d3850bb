/*
 * Keeps the active telemetry config and replaces it when server data differs. Init loads the
 * cached copy, or the static Default when the cache is missing, empty or unreadable. Refresh
 * parses the keyword map, and a failed parse is ignored. It compares the result with the current
 * config through JSON serialization. Only on a difference does it save to cache, swap Current and
 * raise OnConfigChanged. Errors in parsing, cache access and notification are logged through
 * DebugWrapper and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nornerio.ClojureTool;

namespace Components.UniReport.Reporter {

    /// <summary>
    /// 运行时上报 backend 配置管理器：
    ///  - 持有当前配置（Current），启动时从本地缓存加载；
    ///  - 由外部在拿到服务器下发的 telemetry 数据后调用 Refresh 触发更新；
    ///  - 落盘走 CacheHelper.WriteCache / ReadCache；如果内容没变就不落盘、不通知。
    /// Provider 本身不构建上报通道：由订阅方在 OnConfigChanged 中根据 Current 自行处理。
    /// </summary>
    public class TelemetryConfigProvider {

        /// <summary>
        /// Prefixed to every error logged here, so these messages can be filtered.
        /// </summary>
        const string Tag = "#TelemetryConfigProvider#";
        const string CacheFileName = "telemetry_config.json";

        TelemetryConfig _current;

        /// <summary>
        /// 当前配置快照。订阅方通过反复读取本属性获取最新配置。
        /// Init 一次后始终非空（首次加载兜底为 TelemetryConfig.Default）。
        /// </summary>
        public TelemetryConfig Current { get { return _current; } }
        public event Action<TelemetryConfig> OnConfigChanged;

        public TelemetryConfigProvider Init() {
            // Until Init runs, Current is null.
            _current = LoadFromCache();
            return this;
        }

        /// <summary>
        /// 接收 telemetry 原始 Clojure data。
        /// 解析成功且与当前配置不同时：写缓存 -> 替换 Current -> 通知订阅者。
        /// </summary>
        public void Refresh(object raw) {
            if (raw == null) return;
            var parsed = ParseConfig(raw);
            if (parsed == null) return;
            // Any field difference, including the order of backends, counts as a change.
            if (ConfigEquals(_current, parsed)) return;
            // Cache write failures are logged and swallowed, so Current still updates even when
            // the write to disk fails.
            SaveToCache(parsed);
            _current = parsed;
            // A throwing subscriber stops later subscribers on the event from running, but the new
            // config stays in place.
            try { OnConfigChanged?.Invoke(parsed); }
            catch (Exception e) { DebugWrapper.LogError($"{Tag} 通知消费方失败: {e.Message}"); }
        }

        static bool ConfigEquals(TelemetryConfig a, TelemetryConfig b) {
            // Both null are equal; exactly one null is a difference.
            if (a == null || b == null) return ReferenceEquals(a, b);
            return UnityEngine.JsonUtility.ToJson(a) == UnityEngine.JsonUtility.ToJson(b);
        }

        static TelemetryConfig ParseConfig(object raw) {
            try {
                var c = new TelemetryConfig();
                var metricsRaw = raw.Get(Clj.Keyword("metrics"));
                // A payload without this key leaves the channel null, unlike Default, which fills
                // both channels.
                if (metricsRaw != null) c.Metrics = ParseChannelConfig(metricsRaw);
                var logRaw = raw.Get(Clj.Keyword("log"));
                if (logRaw != null) c.Log = ParseChannelConfig(logRaw);
                // true is passed as the fallback value for this flag.
                c.CountIo = raw.Get(Clj.Keyword("count-io?")).CastBool(true);
                return c;
            } catch(Exception e) {
                DebugWrapper.LogError($"{Tag} 解析配置失败: {e.Message}");
                return null;
            }
        }

        static TelemetryChannelConfig ParseChannelConfig(object raw) {
            var ch = new TelemetryChannelConfig();
            ch.Enable = raw.Get(Clj.Keyword("enable")).CastBool(true);
            var backendRaw = raw.Get(Clj.Keyword("backend"));
            if (backendRaw != null) {
                // Entries with a null or empty uri are dropped, so three entries with one missing
                // uri become two. Protocol may still be null, and without a backend key Backends
                // stays null.
                ch.Backends = backendRaw.CastEnumerable()
                    .Select(b => new TelemetryBackend {
                        Uri = b.Get(Clj.Keyword("uri")).CastString(null),
                        Protocol = b.Get(Clj.Keyword("protocol")).CastString(null)
                    })
                    .Where(b => !string.IsNullOrEmpty(b.Uri))
                    .ToArray();
            }
            // 0 is passed as the fallback for both interval and batch size.
            ch.FlushIntervalSeconds = raw.Get(Clj.Keyword("flush-interval-s")).CastInt(0);
            ch.BatchSize = raw.Get(Clj.Keyword("batch-size")).CastInt(0);
            return ch;
        }

        static TelemetryConfig LoadFromCache() {
            try {
                var bytes = GameBase.CacheHelper.ReadCache(CacheFileName);
                // The static Default instance itself is returned, not a copy, so changing Current
                // here also changes Default.
                if (bytes == null || bytes.Length == 0) return TelemetryConfig.Default;
                var json = Encoding.UTF8.GetString(bytes);
                return UnityEngine.JsonUtility.FromJson<TelemetryConfig>(json) ?? TelemetryConfig.Default;
            } catch(Exception e) {
                DebugWrapper.LogError($"{Tag} 读取缓存失败: {e.Message}");
                return TelemetryConfig.Default;
            }
        }

        static void SaveToCache(TelemetryConfig config) {
            try {
                var json = UnityEngine.JsonUtility.ToJson(config);
                // The file name matches the one read by LoadFromCache, so the next Init picks up
                // this config.
                GameBase.CacheHelper.WriteCache(
                    Encoding.UTF8.GetBytes(json),
                    CacheFileName,
                    "cache"
                );
            } catch(Exception e) {
                DebugWrapper.LogError($"{Tag} 写入缓存失败: {e.Message}");
            }
        }
    }
}
