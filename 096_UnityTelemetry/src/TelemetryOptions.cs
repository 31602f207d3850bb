using System;
using System.Collections.Generic;

namespace UnityTelemetry
{
    public sealed class TelemetryOptions<T>
    {
        /// <summary>
        /// Required; Create() rejects options with a null Transport.
        /// </summary>
        public ITelemetryTransport<T> Transport { get; init; }
        public ITelemetryPersister<T> Persister { get; init; }
        /// <summary>
        /// Fixed at creation: the ring buffer is sized from this once. Must be positive and at
        /// least BatchSize.
        /// </summary>
        public int BufferCapacity { get; init; } = 1000;
        /// <summary>
        /// Settable after creation; the worker reads it again on each wake-up.
        /// </summary>
        public int BatchSize { get; set; } = 50;
        public TimeSpan FlushInterval { get; set; } = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Number of extra attempts after the first, so the default of 3 allows up to 4 sends per
        /// flush.
        /// </summary>
        public int MaxRetries { get; set; } = 3;
        public TimeSpan RetryBaseDelay { get; set; } = TimeSpan.FromSeconds(1);
        /// <summary>
        /// Called for every log entry this client emits at or above
        /// <see cref="MinLogLevel"/>. May be invoked from the background flush
        /// thread. Null means this client never logs at all, regardless of
        /// MinLogLevel.
        /// </summary>
        public Action<TelemetryLogLevel, string> Logger { get; init; }
        /// <summary>
        /// Lowest level a log entry must have to reach <see cref="Logger"/>.
        /// Defaults to Debug (log everything). Entries below this level are filtered
        /// out before calling <see cref="Logger"/> at all.
        /// </summary>
        public TelemetryLogLevel MinLogLevel { get; set; } = TelemetryLogLevel.Debug;
        /// <summary>
        /// Passed to the transport exactly as set, including null; read again on every flush.
        /// </summary>
        public IReadOnlyDictionary<string, string> GlobalLabels { get; set; }
    }
}
