using System;
using System.Collections.Generic;

namespace UnityTelemetry.StatsD
{
    /// <summary>The metric kind, mapping 1:1 to the StatsD wire-format suffix.</summary>
    public enum StatsdMetricType
    {
        Counter,
        Gauge,
        Timer,
        Set,
    }

    /// <summary>
    /// A single StatsD metric (counter, gauge, timer, or set).
    ///
    /// <para>
    /// <c>Value</c> is internally settable so the batch aggregator can sum counters in place;
    /// instances are otherwise created through the static factory methods below.
    /// </para>
    /// </summary>
    public sealed class StatsdMetric
    {
        public string Name { get; }
        public StatsdMetricType Type { get; }
        /// <summary>
        /// Only the aggregator writes Value, when it sums counters into a copy that it owns.
        /// </summary>
        public double Value { get; internal set; }
        /// <summary>Client-side sample rate; <c>1.0</c> means "all calls recorded".</summary>
        public double SampleRate { get; }
        public IReadOnlyDictionary<string, string> Tags { get; }

        /// <summary>Internal — see <see cref="Internal.BatchAggregator"/>.</summary>
        internal int TagsHash { get; }

        /// <summary>
        /// Every factory passes through here, so a metric with a null or empty name, or a rate
        /// outside (0, 1], can never exist.
        /// </summary>
        private StatsdMetric(string name, StatsdMetricType type, double value, double sampleRate, IReadOnlyDictionary<string, string> tags)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            if (name.Length == 0) throw new ArgumentException("Name must not be empty.", nameof(name));
            if (sampleRate <= 0.0 || sampleRate > 1.0)
                throw new ArgumentOutOfRangeException(nameof(sampleRate), "SampleRate must be in (0, 1].");

            Type = type;
            Value = value;
            SampleRate = sampleRate;
            Tags = tags;
            // The hash is computed once at construction, so changing the tag dictionary afterwards
            // makes TagsHash stale for grouping.
            TagsHash = ComputeTagsHash(tags);
        }

        /// <summary>Counter — additive (sum). DogStatsD suffix: <c>c</c>.</summary>
        public static StatsdMetric Counter(string name, double value, double sampleRate = 1.0, IReadOnlyDictionary<string, string> tags = null)
            => new StatsdMetric(name, StatsdMetricType.Counter, value, sampleRate, tags);

        /// <summary>Gauge — last-write-wins. DogStatsD suffix: <c>g</c>.</summary>
        public static StatsdMetric Gauge(string name, double value, IReadOnlyDictionary<string, string> tags = null)
            => new StatsdMetric(name, StatsdMetricType.Gauge, value, sampleRate: 1.0, tags);

        /// <summary>Timer (latency in ms). DogStatsD suffix: <c>ms</c>.</summary>
        public static StatsdMetric Timer(string name, double milliseconds, double sampleRate = 1.0, IReadOnlyDictionary<string, string> tags = null)
            => new StatsdMetric(name, StatsdMetricType.Timer, milliseconds, sampleRate, tags);

        /// <summary>
        /// Set — count of unique values. DogStatsD suffix: <c>s</c>.
        /// The unique token is passed as a string and surfaced verbatim on the wire.
        /// </summary>
        public static StatsdMetric Set(string name, string value, IReadOnlyDictionary<string, string> tags = null)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            // Sets carry their data in SetValue; Value stays 0 and is ignored when serialized.
            return new StatsdMetric(name, StatsdMetricType.Set, 0.0, sampleRate: 1.0, tags)
            {
                SetValue = value,
            };
        }

        /// <summary>
        /// String representation of the unique token for <see cref="StatsdMetricType.Set"/>
        /// metrics; <c>null</c> for everything else.
        /// </summary>
        internal string SetValue { get; private set; }

        private static int ComputeTagsHash(IReadOnlyDictionary<string, string> tags)
        {
            if (tags == null || tags.Count == 0) return 0;
            unchecked
            {
                int h = 0;
                // XOR makes the hash independent of enumeration order, so equal tag sets give
                // equal hashes; a null tag value throws here.
                foreach (var kv in tags) h ^= kv.Key.GetHashCode() * 397 + kv.Value.GetHashCode();
                return h;
            }
        }
    }
}
