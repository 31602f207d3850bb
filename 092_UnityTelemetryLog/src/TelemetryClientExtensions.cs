using System.Collections.Generic;

namespace UnityTelemetry.Log
{
    /// <summary>
    /// Convenience extension methods for enqueueing structured log entries on a
    /// <see cref="TelemetryClient{T}"/> bound to <see cref="LogEntry"/>.
    /// </summary>
    public static class TelemetryClientExtensions
    {
        /// <summary>Enqueues a log entry with the supplied level.</summary>
        public static void Log(this TelemetryClient<LogEntry> client, LogLevel level, string message, IReadOnlyDictionary<string, string> labels = null)
        {
            // A null message makes Create throw ArgumentNullException here, before anything is
            // enqueued. The timestamp is taken at this call, not when the entry is sent.
            client.Enqueue(LogEntry.Create(level, message, labels));
        }

        /// <summary>Enqueues a debug log entry.</summary>
        public static void LogDebug(this TelemetryClient<LogEntry> client, string message, IReadOnlyDictionary<string, string> labels = null)
            => client.Log(LogLevel.Debug, message, labels);

        /// <summary>Enqueues an informational log entry.</summary>
        public static void LogInfo(this TelemetryClient<LogEntry> client, string message, IReadOnlyDictionary<string, string> labels = null)
            => client.Log(LogLevel.Info, message, labels);

        /// <summary>Enqueues a warning log entry.</summary>
        public static void LogWarning(this TelemetryClient<LogEntry> client, string message, IReadOnlyDictionary<string, string> labels = null)
            => client.Log(LogLevel.Warning, message, labels);

        /// <summary>Enqueues an error log entry.</summary>
        public static void LogError(this TelemetryClient<LogEntry> client, string message, IReadOnlyDictionary<string, string> labels = null)
            => client.Log(LogLevel.Error, message, labels);

        /// <summary>Enqueues a critical log entry.</summary>
        public static void LogCritical(this TelemetryClient<LogEntry> client, string message, IReadOnlyDictionary<string, string> labels = null)
            => client.Log(LogLevel.Critical, message, labels);
    }
}
