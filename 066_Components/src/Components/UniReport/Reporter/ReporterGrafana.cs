/*
 * Sends metrics and warning logs through two TelemetryClient instances. Each client's transport
 * writes to its own FailoverSender, and Apply refills that sender from a TelemetryConfig. The
 * constructor builds both clients around the senders and applies the first config, and Apply may
 * be called again at any time. Callers pass labels as key/value tuples, which are turned into tag
 * dictionaries per call. Dispose disposes both clients.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityTelemetry;
using UnityTelemetry.Log;
using UnityTelemetry.StatsD;

namespace Components.UniReport.Reporter
{
    /// <summary>
    /// User behaviour metrics (StatsD) and warning logs for the telemetry backends. Each channel
    /// sends through a FailoverSender whose senders follow the current TelemetryConfig; unsent
    /// items are kept on disk until a later flush.
    /// </summary>
    public sealed class ReporterGrafana : IDisposable
    {
        /// <summary>
        /// Created once and never replaced: Apply only swaps the senders inside, so the clients
        /// built around them need no rebuild when the config changes.
        /// </summary>
        private readonly FailoverSender _metricsSender = new FailoverSender();
        private readonly FailoverSender _logSender = new FailoverSender();
        private readonly TelemetryClient<StatsdMetric> _metrics;
        private readonly TelemetryClient<LogEntry> _log;

        public ReporterGrafana(TelemetryConfig config)
        {
            // Metrics and logs persist into separate subdirectories of
            // Application.persistentDataPath/telemetry.
            var dir = System.IO.Path.Combine(Application.persistentDataPath, "telemetry");
            // One JSON provider is shared by the log transport and the log persister.
            var json = new LitJsonProvider();
            _metrics = TelemetryClient<StatsdMetric>.Create(new TelemetryOptions<StatsdMetric>
            {
                Transport = new StatsdTransport(new StatsdTransportOptions { Sender = _metricsSender }),
                Persister = new FileStatsdPersister(System.IO.Path.Combine(dir, "metrics")),
            });
            _log = TelemetryClient<LogEntry>.Create(new TelemetryOptions<LogEntry>
            {
                Transport = new LogTransport(new LogTransportOptions { Sender = _logSender, JsonProvider = json }),
                Persister = new FileLogPersister(System.IO.Path.Combine(dir, "log"), json),
            });
            Apply(config);
        }

        /// <summary>
        /// A missing or disabled channel keeps no senders, so its sends report Cancelled and are
        /// not retried.
        /// </summary>
        public void Apply(TelemetryConfig config)
        {
            // Each channel posts with its own content type: StatsD lines as plain text, logs as
            // newline-delimited JSON.
            Apply(_metrics.Options, _metricsSender, config.Metrics, "text/plain");
            Apply(_log.Options, _logSender, config.Log, "application/x-ndjson");
        }

        private static void Apply<T>(TelemetryOptions<T> options, FailoverSender sender, TelemetryChannelConfig channel,
            string contentType)
        {
            if (channel == null || !channel.Enable)
            {
                sender.ReplaceSenders(Array.Empty<ISender>());
                return;
            }

            // A non-positive batch size or flush interval leaves the client's current value in
            // place, so a later config that omits them keeps the earlier settings.
            if (channel.BatchSize > 0) options.BatchSize = channel.BatchSize;
            if (channel.FlushIntervalSeconds > 0) options.FlushInterval = TimeSpan.FromSeconds(channel.FlushIntervalSeconds);
            // Only HTTP backends have a sender here; the others are skipped.
            sender.ReplaceSenders((channel.Backends ?? Array.Empty<TelemetryBackend>())
                .Where(b => b.Protocol == "http")
                .Select(b => (ISender)new BestHttpTelemetrySender(new Uri(b.Uri), contentType))
                .ToArray());
        }

        public void Increment(string name, params (string key, string value)[] labels)
        {
            // The cast selects the IEnumerable overload; without it this call would pick the
            // params overload again and recurse.
            Increment(name, (IEnumerable<(string key, string value)>)labels);
        }

        public void Increment(string name, IEnumerable<(string key, string value)> labels)
        {
            _metrics.Increment(name, tags: ToDictionary(labels));
        }

        public void Timing(string name, double milliseconds, params (string key, string value)[] labels)
        {
            Timing(name, milliseconds, (IEnumerable<(string key, string value)>)labels);
        }

        public void Timing(string name, double milliseconds, IEnumerable<(string key, string value)> labels)
        {
            _metrics.Timing(name, milliseconds, tags: ToDictionary(labels));
        }

        public void Log(UnityTelemetry.Log.LogLevel level, string message, IEnumerable<(string key, string value)> labels)
        {
            _log.Log(level, message, ToDictionary(labels));
        }

        public void Log(UnityTelemetry.Log.LogLevel level, Exception exception, IEnumerable<(string key, string value)> labels)
        {
            // Sends exception.ToString(), so the message carries the type, message and stack
            // trace.
            Log(level, exception.ToString(), labels);
        }

        private static IReadOnlyDictionary<string, string> ToDictionary(IEnumerable<(string key, string value)> labels)
        {
            var dict = new Dictionary<string, string>();
            // labels must not be null. A repeated key keeps its last value, and a null value is
            // sent as an empty string.
            foreach (var (key, value) in labels)
                dict[key] = value ?? "";
            return dict;
        }

        public void Dispose()
        {
            _metrics.Dispose();
            _log.Dispose();
        }
    }
}
