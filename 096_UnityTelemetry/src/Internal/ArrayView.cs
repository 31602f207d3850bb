using System;
using System.Collections.Generic;

namespace UnityTelemetry.Internal
{
    /// <summary>
    /// Read-only, non-allocating view over a contiguous span of a backing array,
    /// returned by <see cref="RingBuffer{T}.BeginFlush"/> during a flush so the
    /// caller gets an <c>IReadOnlyList</c> window onto the buffer without the cost
    /// of copying every flushed element into a fresh array first. Only exposes
    /// <see cref="Count"/> and indexed/enumerated reads — no mutation. Safe to
    /// hold across a transport call only because nothing else writes into that
    /// same backing-array range while a flush is in progress.
    /// </summary>
    internal readonly struct ArrayView<T> : IReadOnlyList<T>
    {
        private readonly T[] _array;
        private readonly int _offset;

        public int Count { get; }

        /// <summary>
        /// No bounds check against the array; callers must keep offset plus count within its
        /// length.
        /// </summary>
        internal ArrayView(T[] array, int offset, int count)
        {
            _array = array;
            _offset = offset;
            Count = count;
        }

        public T this[int index]
        {
            get
            {
                // The unsigned comparison rejects negative indexes and indexes at or beyond Count
                // in a single test.
                if ((uint)index >= (uint)Count)
                {
                    throw new ArgumentOutOfRangeException(nameof(index));
                }
                return _array[_offset + index];
            }
        }

        /// <summary>
        /// The iterator reads the backing array lazily; enumeration after CommitFlush clears the
        /// slots yields default values.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return _array[_offset + i];
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
