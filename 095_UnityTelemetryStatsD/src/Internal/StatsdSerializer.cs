using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityTelemetry.StatsD.Internal
{
    /// <summary>
    /// Serializes a <see cref="StatsdMetric"/> to DogStatsD V1 compact format:
    /// <c>{name}:{value}|{type}[|@{rate}][|#{tag1,tag2}]</c>.
    ///
    /// <para>
    /// Reuses a thread-local <see cref="StringBuilder"/> and <see cref="List{T}"/> across calls
    /// so the hot path avoids re-growing buffers. A fresh <c>byte[]</c> is returned each time
    /// because <see cref="IStatsdSender"/> ships raw bytes.
    /// </para>
    /// </summary>
    internal static class StatsdSerializer
    {
        [ThreadStatic] private static StringBuilder s_sb;
        [ThreadStatic] private static List<KeyValuePair<string, string>> s_tagBuffer;
        private static readonly Comparison<KeyValuePair<string, string>> CompareByKey
            = (a, b) => string.Compare(a.Key, b.Key, StringComparison.Ordinal);

        /// <summary>
        /// Renders a single metric. <paramref name="prefix"/> is prepended to the name
        /// when present; an empty or null prefix skips both the prefix and its separator.
        /// Use <paramref name="prefixSeparator"/> to override the default <c>'.'</c> —
        /// e.g. <c>'_'</c> when the consumer is GCP Cloud Monitoring, which rejects
        /// <c>.</c> in custom-metric identifiers.
        /// </summary>
        public static byte[] Serialize(StatsdMetric metric, string prefix,
            IReadOnlyDictionary<string, string> globalTags, char prefixSeparator = '.')
        {
            // The builder is per thread, so concurrent serializations on different threads do not
            // share it.
            var sb = s_sb ?? (s_sb = new StringBuilder(128));
            sb.Clear();
            SerializeCore(sb, metric, prefix, globalTags, prefixSeparator);
            // UTF-8 bytes are what the sender ships; the byte length can be greater than the
            // string length.
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        /// <summary>String-returning variant of <see cref="Serialize"/>.</summary>
        public static string SerializeToString(StatsdMetric metric, string prefix,
            IReadOnlyDictionary<string, string> globalTags, char prefixSeparator = '.')
        {
            var sb = s_sb ?? (s_sb = new StringBuilder(128));
            sb.Clear();
            SerializeCore(sb, metric, prefix, globalTags, prefixSeparator);
            return sb.ToString();
        }

        private static void SerializeCore(StringBuilder sb, StatsdMetric metric, string prefix,
            IReadOnlyDictionary<string, string> globalTags, char prefixSeparator)
        {
            if (!string.IsNullOrEmpty(prefix))
            {
                sb.Append(prefix);
                sb.Append(prefixSeparator);
            }
            sb.Append(metric.Name);
            sb.Append(':');
            if (metric.Type == StatsdMetricType.Set)
                sb.Append(metric.SetValue);
            else
                sb.Append(FormatDouble(metric.Value));

            sb.Append('|');
            sb.Append(TypeSuffix(metric.Type));

            // Gauges and sets never carry a rate, and a rate of 1.0 is left out: counter "a" at
            // 0.25 becomes "a:1|c|@0.25".
            if (metric.SampleRate < 1.0 && (metric.Type == StatsdMetricType.Counter || metric.Type == StatsdMetricType.Timer))
            {
                // Rate lets the agent project the sample back to true rates at query time.
                sb.Append("|@");
                sb.Append(FormatDouble(metric.SampleRate));
            }

            AppendMergedTags(sb, metric.Tags, globalTags);
        }

        private static void AppendMergedTags(StringBuilder sb, IReadOnlyDictionary<string, string> localTags,
            IReadOnlyDictionary<string, string> globalTags)
        {
            bool hasLocal = localTags != null && localTags.Count > 0;
            bool hasGlobal = globalTags != null && globalTags.Count > 0;
            if (!hasLocal && !hasGlobal) return;
            // With only one source there are no collisions, so tags are just sorted and written.
            if (!hasGlobal) { sb.Append("|#"); AppendSortedTags(sb, localTags); return; }
            if (!hasLocal) { sb.Append("|#"); AppendSortedTags(sb, globalTags); return; }

            // Local overrides global on key collision; the global duplicate is dropped
            // client-side so each key is emitted once.
            var merged = s_tagBuffer ?? (s_tagBuffer = new List<KeyValuePair<string, string>>(16));
            merged.Clear();
            foreach (var kv in globalTags) merged.Add(kv);
            foreach (var kv in localTags)
            {
                // Searching from the end finds a global key that a local tag replaces; every key
                // appears once in merged, so only one match can exist.
                for (int i = merged.Count - 1; i >= 0; i--)
                {
                    if (string.Equals(merged[i].Key, kv.Key, StringComparison.Ordinal))
                    {
                        merged.RemoveAt(i);
                        break;
                    }
                }
                merged.Add(kv);
            }
            // Sorting by key gives the same line for the same tags whatever the dictionary order,
            // e.g. "|#env:prod,map:arena".
            merged.Sort(CompareByKey);
            sb.Append("|#");
            for (int i = 0; i < merged.Count; i++)
            {
                if (i > 0) sb.Append(',');
                sb.Append(merged[i].Key).Append(':').Append(merged[i].Value);
            }
        }

        private static void AppendSortedTags(StringBuilder sb, IReadOnlyDictionary<string, string> tags)
        {
            // This shares the per-thread buffer with the merge path; that is fine because the two
            // paths never run at the same time on one thread.
            var items = s_tagBuffer ?? (s_tagBuffer = new List<KeyValuePair<string, string>>(16));
            items.Clear();
            foreach (var kv in tags) items.Add(kv);
            items.Sort(CompareByKey);
            for (int i = 0; i < items.Count; i++)
            {
                if (i > 0) sb.Append(',');
                sb.Append(items[i].Key).Append(':').Append(items[i].Value);
            }
        }

        private static string TypeSuffix(StatsdMetricType type)
        {
            return type switch
            {
                StatsdMetricType.Counter => "c",
                StatsdMetricType.Gauge => "g",
                StatsdMetricType.Timer => "ms",
                StatsdMetricType.Set => "s",
                _ => "c"
            };
        }

        /// <summary>
        /// Invariant culture keeps '.' as the decimal point whatever culture the game runs under.
        /// </summary>
        private static string FormatDouble(double value) => value.ToString("G", CultureInfo.InvariantCulture);
    }
}
