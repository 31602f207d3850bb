using System;
using System.Collections.Generic;

namespace UnityTelemetry.Internal
{
    internal enum AddResult
    {
        Added,
        Overwritten,
        Dropped,
    }


    /// <summary>
    /// Fixed-capacity ring buffer with a zero-copy flush path. The backing array
    /// is allocated once at construction and never reallocated.
    /// <para>
    /// While a flush is in progress, <see cref="TryAdd"/> on a full buffer drops the
    /// item (returns <see cref="AddResult.Dropped"/>) rather than overwriting slots
    /// the flush's send is still reading from. <see cref="BeginFlush"/> returns an
    /// <see cref="ArrayView{T}"/> over the backing array, valid until
    /// <see cref="CommitFlush"/> or <see cref="AbortFlush"/> is called.
    /// </para>
    /// </summary>
    internal sealed class RingBuffer<T>
    {
        private readonly T[] _items;
        private readonly int _capacity;

        private int _head;
        private int _tail;
        private int _count;

        /// <summary>
        /// Start position of the batch currently being flushed.
        /// </summary>
        private int _flushCursor;

        private int _flushCount;
        private bool _isFlushing;

        internal RingBuffer(int capacity)
        {
            if (capacity <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(capacity));
            }
            _capacity = capacity;
            _items = new T[capacity];
            _head = 0;
            _tail = 0;
            _count = 0;
            _flushCursor = 0;
            _flushCount = 0;
            _isFlushing = false;
        }

        internal int Count => _count;
        internal int Capacity => _capacity;
        internal bool IsFlushing => _isFlushing;

        /// <summary>
        /// Appends an item. When the buffer is full, the oldest item is overwritten,
        /// unless a flush is in progress, in which case the item is dropped.
        /// </summary>
        internal AddResult TryAdd(T item)
        {
            if (_count == _capacity)
            {
                // With a flush in progress the buffer never overwrites; items past the flushed run
                // are kept, and new ones are dropped until the flush ends.
                if (_isFlushing && _flushCount > 0)
                {
                    // Flush in progress — don't overwrite slots the current flush's send is
                    // still reading from.
                    return AddResult.Dropped;
                }
                // Overwrite oldest
                _items[_head] = default;
                _head = (_head + 1) % _capacity;
                _count--;
                _items[_tail] = item;
                _tail = (_tail + 1) % _capacity;
                _count++;
                return AddResult.Overwritten;
            }
            _items[_tail] = item;
            _tail = (_tail + 1) % _capacity;
            _count++;
            return AddResult.Added;
        }

        /// <summary>
        /// Bulk version of <see cref="TryAdd"/>. Returns how many items were not
        /// dropped.
        /// </summary>
        internal int AddRange(IReadOnlyList<T> items)
        {
            var added = 0;
            for (int i = 0; i < items.Count; i++)
            {
                if (TryAdd(items[i]) != AddResult.Dropped)
                {
                    added++;
                }
            }
            return added;
        }


        /// <summary>
        /// Returns a view over the oldest contiguous run of buffered items (up to the
        /// end of the backing array) and marks the buffer as flushing.
        /// </summary>
        internal IReadOnlyList<T> BeginFlush()
        {
            if (_isFlushing)
            {
                throw new System.InvalidOperationException("A flush is already in progress.");
            }
            if (_count == 0)
            {
                return Array.Empty<T>();
            }

            _isFlushing = true;
            _flushCursor = _head;

            // Capacity minus head limits the view to one contiguous slice; with capacity 8, head 6
            // and 5 items, it covers slots 6 and 7.
            int firstRunLength = Math.Min(_count, _capacity - _head);
            _flushCount = firstRunLength;

            return new ArrayView<T>(_items, _head, firstRunLength);
        }

        /// <summary>
        /// Ends a successful flush: clears the flushed items from the buffer so they
        /// won't be resent.
        /// </summary>
        internal void CommitFlush()
        {
            if (!_isFlushing)
            {
                throw new System.InvalidOperationException("No flush in progress.");
            }
            var i = _flushCursor;
            for (int n = 0; n < _flushCount; n++)
            {
                // Cleared so that sent items are not kept alive by the backing array.
                _items[i] = default;
                i = (i + 1) % _capacity;
            }
            _head = (_flushCursor + _flushCount) % _capacity;
            _count -= _flushCount;
            _flushCount = 0;
            _isFlushing = false;
        }

        /// <summary>
        /// Ends a failed flush, leaving the batch in the buffer for the next flush.
        /// </summary>
        internal void AbortFlush()
        {
            if (!_isFlushing)
            {
                throw new System.InvalidOperationException("No flush in progress.");
            }
            // Head and count are left unchanged, so the same oldest items are sent first by the
            // next flush.
            _flushCount = 0;
            _isFlushing = false;
        }
    }
}
