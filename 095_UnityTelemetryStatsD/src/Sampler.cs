using System;

namespace UnityTelemetry.StatsD
{
    /// <summary>
    /// Client-side sampling gate. Emitters call <see cref="ShouldSample"/> before constructing
    /// a <see cref="StatsdMetric"/>; when it returns <c>false</c> the high-frequency metric
    /// is dropped before it hits the queue.
    ///
    /// <para>
    /// Rate semantics: the caller passes the per-call rate they want preserved
    /// (e.g., <c>0.1</c> for "1 in 10 calls"). The rate is sent on the wire with counters
    /// and timers so the server can scale the sampled values back up.
    /// </para>
    /// </summary>
    public static class Sampler
    {
        // Per-thread Random so the hot path doesn't contend on a static lock.
        [ThreadStatic]
        private static Random s_random;

        /// <summary>
        /// Each thread lazily gets its own Random; ThreadStatic fields are not initialized per
        /// thread, so an inline initializer would run only on the first thread.
        /// </summary>
        private static Random GetRandom() => s_random ?? (s_random = new Random());

        /// <summary>Returns true for an event that should be recorded at <paramref name="sampleRate"/>.</summary>
        public static bool ShouldSample(double sampleRate)
        {
            // Rates at or above 1 always record and at or below 0 never do, so those calls skip
            // the random draw.
            if (sampleRate >= 1.0) return true;
            if (sampleRate <= 0.0) return false;
            // NextDouble is in [0, 1), so a rate of 0.1 passes about 1 call in 10.
            return GetRandom().NextDouble() < sampleRate;
        }
    }
}
