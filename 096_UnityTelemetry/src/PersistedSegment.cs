using System.Collections.Generic;

namespace UnityTelemetry
{
    /// <summary>
    /// A persisted segment read back at client construction — identifies a
    /// segment the persister still has from a prior process run, plus the
    /// items it contains, in the order they were handed to Append().
    /// </summary>
    public sealed class PersistedSegment<T>
    {
        /// <summary>
        /// The id is opaque to the persister; the client only uses it to pick new ids, and ids that
        /// do not parse as a long are ignored there.
        /// </summary>
        public string SegmentId { get; }
        public IReadOnlyList<T> Items { get; }

        public PersistedSegment(string segmentId, IReadOnlyList<T> items)
        {
            SegmentId = segmentId;
            Items = items;
        }
    }
}
