/*
 * Turns detector samples into floats and keeps the most recent ones in a circular buffer for
 * statistics. Record takes a sample and extracts a float with the fetcher. When auto-throw is on,
 * it drops values that the marker labels Throw. Max, Min, Average and Count work on the values
 * currently held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Crookshanks.Core;

namespace Crookshanks.Utils
{
    public class Recorder<T> : IRecorder where T : IIndicator
    {
        private readonly IDetector<T> _detector;
        private readonly Func<T, float> _valueFetcher;
        private readonly Func<float, ValueMark> _valueMarker;
        private readonly bool _autoThrow;
        private readonly CircularBuffer<float> _buffer;

        public Recorder(IDetector<T> detector, int capacity, Func<T, float> valueFetcher) 
            : this(detector, capacity, valueFetcher, v => ValueMark.Good, true) {}

        public Recorder(IDetector<T> detector, int capacity, Func<T, float> valueFetcher, 
            Func<float, ValueMark> valueMarker, bool autoThrow = true)
        {
            _detector = detector;
            _valueFetcher = valueFetcher;
            _valueMarker = valueMarker;
            _autoThrow = autoThrow;  
            _buffer = new CircularBuffer<float>(capacity, Comparer<float>.Default);
        }

        public void Record()
        {
            var value = _valueFetcher(_detector.TakeSample());
            if (_autoThrow && _valueMarker(value) == ValueMark.Throw)
            {
                return;
            }
            _buffer.Add(value);
        }

        /// <summary>
        /// These LINQ calls scan only the current contents, unlike the buffer's historical
        /// extremes, and they throw if nothing has been recorded yet.
        /// </summary>
        public float Max => _buffer.Max();
        public float Min => _buffer.Min();
        public float Average => _buffer.Average();

        public int Count(ValueMark mark)
        {
            // Marks are worked out again on every call, because they are not stored with the
            // values.
            return _buffer.Count(v => _valueMarker(v) == mark);
        }
    }
}
