using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace UnityTelemetry
{
    /// <summary>
    /// Sends a batch of items upstream. The client supplies optional global
    /// metadata that should be applied to every item in the batch.
    /// </summary>
    public interface ITelemetryTransport<T>
    {
        /// <summary>
        /// Called from the flush thread and waited on there; the batch view is valid only until
        /// this call returns, so it must be copied to keep it.
        /// </summary>
        Task<SendResult> SendAsync(IReadOnlyList<T> batch, IReadOnlyDictionary<string, string> globalLabels, CancellationToken cancellationToken);
    }

    /// <summary>
    /// Outcome of a single <see cref="ITelemetryTransport{T}.SendAsync"/> attempt.
    /// <para>
    /// <see cref="RetryableFailure"/> makes the client retry with exponential
    /// backoff; an exception thrown by the transport is logged and treated the
    /// same way. <see cref="NonRetryableFailure"/> is for errors that retrying
    /// won't fix — the client gives up on the batch for this flush.
    /// <see cref="Success"/> means the batch was delivered.
    /// </para>
    /// </summary>
    public enum SendResult
    {
        Success,
        /// <summary>
        /// Retried with doubling delays until MaxRetries is used up; then the batch stays buffered.
        /// </summary>
        RetryableFailure,
        /// <summary>
        /// The client stops retrying, but the items stay in the buffer and persister, so a later
        /// flush sends them again.
        /// </summary>
        NonRetryableFailure,
        /// <summary>
        /// The send was given up on purpose (shut down, no channel, or refused by the backend); like
        /// NonRetryableFailure it is not retried.
        /// </summary>
        Cancelled
    }
}
