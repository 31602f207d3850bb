using System.Collections.Generic;

namespace UnityTelemetry
{
    /// <summary>
    /// Durable write-through/read-back store for the items a
    /// <see cref="TelemetryClient{T}"/> is holding, so they can survive a process
    /// restart while this library only manages the in-memory buffer.
    /// <para>
    /// Calls are made synchronously, from the enqueuing thread and from the
    /// client's background flush thread.
    /// </para>
    /// </summary>
    public interface ITelemetryPersister<T>
    {
        /// <summary>
        /// Appends <paramref name="item"/> to the durable segment identified by
        /// <paramref name="segmentId"/>, creating that segment if it doesn't exist.
        /// </summary>
        void Append(string segmentId, T item);

        /// <summary>
        /// Deletes the segment identified by <paramref name="segmentId"/> once the
        /// transport has confirmed delivery, or after its items were restored into
        /// the client's buffer at construction.
        /// </summary>
        void Remove(string segmentId);

        /// <summary>
        /// Returns every persisted segment this persister still has. Called once
        /// when the client is created.
        /// </summary>
        IReadOnlyList<PersistedSegment<T>> LoadAll();
    }
}
