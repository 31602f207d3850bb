using System.Collections.Generic;

namespace UnityTelemetry.StatsD
{
    /// <summary>
    /// Ergonomic <see cref="TelemetryClient{StatsdMetric}"/> wrappers for the four StatsD
    /// primitives. Counters and timers apply the per-call sample-rate gate before constructing
    /// the <see cref="StatsdMetric"/> so dropped calls never allocate.
    /// </summary>
    public static class TelemetryClientExtensions
    {
        /// <summary>Enqueues a counter delta (typically <c>1</c> for "did something").</summary>
        public static void Increment(this TelemetryClient<StatsdMetric> client, string name,
            long delta = 1, double sampleRate = 1.0, IReadOnlyDictionary<string, string> tags = null)
        {
            // The rate is checked before the metric is built, so dropped calls do not allocate.
            if (!Sampler.ShouldSample(sampleRate)) return;
            client.Enqueue(StatsdMetric.Counter(name, delta, sampleRate, tags));
        }

        /// <summary>Convenience symmetric counterpart to <see cref="Increment"/>.</summary>
        public static void Decrement(this TelemetryClient<StatsdMetric> client, string name,
            long delta = 1, double sampleRate = 1.0, IReadOnlyDictionary<string, string> tags = null)
        {
            if (!Sampler.ShouldSample(sampleRate)) return;
            // The counter factory takes a double, so negating long.MinValue overflows back to
            // itself before the conversion.
            client.Enqueue(StatsdMetric.Counter(name, -delta, sampleRate, tags));
        }

        /// <summary>Enqueues a latest-value-wins gauge.</summary>
        public static void Gauge(this TelemetryClient<StatsdMetric> client, string name, double value,
            IReadOnlyDictionary<string, string> tags = null)
        {
            client.Enqueue(StatsdMetric.Gauge(name, value, tags));
        }

        /// <summary>Enqueues a latency timing (in milliseconds).</summary>
        public static void Timing(this TelemetryClient<StatsdMetric> client, string name, double milliseconds,
            double sampleRate = 1.0, IReadOnlyDictionary<string, string> tags = null)
        {
            if (!Sampler.ShouldSample(sampleRate)) return;
            client.Enqueue(StatsdMetric.Timer(name, milliseconds, sampleRate, tags));
        }

        /// <summary>Enqueues a "cardinality" element. <paramref name="value"/> is the unique token.</summary>
        public static void Set(this TelemetryClient<StatsdMetric> client, string name, string value,
            IReadOnlyDictionary<string, string> tags = null)
        {
            // Sets are not sampled; a null value throws in the factory.
            client.Enqueue(StatsdMetric.Set(name, value, tags));
        }
    }
}
