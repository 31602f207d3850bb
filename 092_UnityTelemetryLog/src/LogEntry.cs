/*
 * Represents one immutable log entry and converts it to and from a flat string dictionary.
 * ToFields writes three reserved keys, then adds entry labels and then global labels, but only for
 * keys not already taken. This gives the order of precedence reserved, then entry, then global.
 * FromFields reverses this: it returns null if any reserved key is missing or cannot be parsed,
 * and turns the remaining keys into labels. The persister and the transport both rely on this pair
 * of methods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityTelemetry.Log
{
    /// <summary>
    /// A single structured log entry with a timestamp, severity, free-form message
    /// and arbitrary key/value labels. Labels are merged with the transport's
    /// global labels when the entry is serialised.
    /// </summary>
    public sealed class LogEntry
    {
        /// <summary>
        /// Labels that use one of these names are dropped by ToFields, so they never round-trip.
        /// </summary>
        internal static class FieldKeys
        {
            internal const string Timestamp = "timestamp";
            internal const string Level = "level";
            internal const string Message = "message";
        }

        /// <summary>
        /// Each index matches the LogLevel's underlying value, from Debug = 0 to Critical = 4.
        /// </summary>
        private static readonly string[] LevelStrings =
        {
            "debug", "info", "warning", "error", "critical"
        };

        public DateTimeOffset Timestamp { get; }
        public LogLevel Level { get; }
        public string Message { get; }
        public IReadOnlyDictionary<string, string> Labels { get; }

        /// <summary>
        /// The label dictionary is kept as the same reference, and it may be null.
        /// </summary>
        private LogEntry(DateTimeOffset timestamp, LogLevel level, string message, IReadOnlyDictionary<string, string> labels)
        {
            Timestamp = timestamp;
            Level = level;
            Message = message;
            Labels = labels;
        }

        /// <summary>Creates a log entry, defaulting to the current UTC timestamp.</summary>
        public static LogEntry Create(LogLevel level, string message, IReadOnlyDictionary<string, string> labels = null, DateTimeOffset? timestamp = null)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            // When no timestamp is supplied, the entry is stamped with the current UTC time at
            // creation, not at send time.
            return new LogEntry(timestamp ?? DateTimeOffset.UtcNow, level, message, labels);
        }

        internal static Dictionary<string, string> ToFields(LogEntry entry, IReadOnlyDictionary<string, string> entryLabels, IReadOnlyDictionary<string, string> globalLabels = null)
        {
            // The ordinal comparer makes keys case-sensitive, so a label named "Level" sits
            // alongside the reserved "level".
            var fields = new Dictionary<string, string>(StringComparer.Ordinal)
            {
                [FieldKeys.Timestamp] = entry.Timestamp.ToString("o", CultureInfo.InvariantCulture),
                [FieldKeys.Level] = LevelToString(entry.Level),
                [FieldKeys.Message] = entry.Message,
            };

            if (entryLabels != null)
            {
                foreach (var kv in entryLabels)
                {
                    // A label is only added to a free key, so it can never overwrite a reserved
                    // field.
                    if (!fields.ContainsKey(kv.Key))
                        fields[kv.Key] = kv.Value;
                }
            }

            if (globalLabels != null)
            {
                foreach (var kv in globalLabels)
                {
                    // Global labels only fill gaps: if the entry has env=dev and the globals have
                    // env=prod, the result keeps dev.
                    if (!fields.ContainsKey(kv.Key))
                        fields[kv.Key] = kv.Value;
                }
            }

            return fields;
        }

        internal static LogEntry FromFields(IReadOnlyDictionary<string, string> fields)
        {
            if (!fields.TryGetValue(FieldKeys.Timestamp, out var tsString))
                return null;
            if (!fields.TryGetValue(FieldKeys.Level, out var levelString))
                return null;
            if (!fields.TryGetValue(FieldKeys.Message, out var message))
                return null;

            // RoundtripKind parses the "o" format written by ToFields and keeps the original
            // offset.
            if (!DateTimeOffset.TryParse(tsString, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var ts))
                return null;

            // Matching ignores case, so "warning" parses to Warning. Enum.TryParse also accepts
            // numeric strings, so "3" gives Error.
            if (!Enum.TryParse<LogLevel>(levelString, ignoreCase: true, out var level))
                return null;

            // Labels stay null when there are no extra keys, which matches an entry created
            // without labels.
            Dictionary<string, string> labels = null;
            foreach (var kv in fields)
            {
                if (kv.Key == FieldKeys.Timestamp || kv.Key == FieldKeys.Level || kv.Key == FieldKeys.Message)
                    continue;
                labels ??= new Dictionary<string, string>(StringComparer.Ordinal);
                labels[kv.Key] = kv.Value;
            }

            return new LogEntry(ts, level, message, labels);
        }

        private static string LevelToString(LogLevel level)
        {
            var i = (int)level;
            // A cast value outside the table falls back to its lowercased name. For example,
            // (LogLevel)7 becomes "7", which FromFields still parses as a number.
            if (i >= 0 && i < LevelStrings.Length)
                return LevelStrings[i];
            return level.ToString().ToLowerInvariant();
        }
    }
}
