/*
 * Fixed-capacity ring buffer that overwrites its oldest value once full and tracks the largest and
 * smallest values seen. Add writes at the current index, advances it modulo capacity and caps the
 * count at capacity. Enumeration yields the stored values oldest first.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Crookshanks.Utils
{
    public class CircularBuffer<T> : IEnumerable<T>
    {
        private readonly IComparer<T> _comparer;
        private readonly T[] _buffer;
        private int _index;
        private int _count;
        /// <summary>
        /// The extremes cover every value ever added, including overwritten ones, so they can lie
        /// outside the current contents.
        /// </summary>
        private T _max;
        private T _min;

        public CircularBuffer(int capacity, IComparer<T> comparer)
        {
            _comparer = comparer;
            _buffer = new T[capacity];
        }

        public void Add(T value)
        {
            _buffer[_index] = value;
            // With capacity 3, adding a, b and c wraps _index to 0, so adding d overwrites a.
            _index = (_index + 1) % _buffer.Length;
            
            _count = Math.Min(_buffer.Length, _count + 1);
                
            var comp = _comparer;
            // The first value seeds both extremes, because until then the fields hold default(T).
            if (_count == 1)
            {
                _max = value;
                _min = value;
            }
            else if (comp.Compare(value, _max) > 0)
            {
                _max = value;
            }
            else if (comp.Compare(value, _min) < 0)
            {
                _min = value;
            }
        }

        public T HistoricallyLargest => _max;
        public T HistoricallySmallest => _min;

        public IEnumerator<T> GetEnumerator()
        {
            // Before the buffer is full, values sit at indexes 0 to _count-1 in insertion order.
            if (_count < _buffer.Length)
            {
                for (int i = 0; i < _count; i++)
                {
                    yield return _buffer[i];
                }

                yield break;
            }
                
            // Once the buffer is full, _count equals capacity and _index points at the oldest
            // value, so reading from _index to the end and then from 0 to _index-1 yields oldest
            // first.
            for (var i = _index; i < _count; i++)
            {
                yield return _buffer[i];
            }
            for (var i = 0; i < _index; i++)
            {
                yield return _buffer[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
