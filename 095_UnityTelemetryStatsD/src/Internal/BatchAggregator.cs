using System.Collections.Generic;

namespace UnityTelemetry.StatsD.Internal
{
    /// <summary>
    /// Coalesces same-name/same-tag counter, gauge and set metrics within a single batch.
    /// Gauges overwrite by last-write-wins; counters sum; sets dedupe by string value.
    /// Timers are never merged — every latency sample is preserved on the wire so the
    /// timing summary keeps full distribution data.
    /// </summary>
    internal sealed class BatchAggregator
    {
        private readonly List<StatsdMetric> _result = new List<StatsdMetric>();
        private readonly Dictionary<GroupKey, int> _index = new Dictionary<GroupKey, int>();
        private readonly Dictionary<GroupKey, HashSet<string>> _setDedup
            = new Dictionary<GroupKey, HashSet<string>>();

        /// <summary>
        /// Folds the raw batch into a smaller or equal list. The returned list is transient
        /// storage that this aggregator reuses on the next call — do not retain a reference.
        /// </summary>
        public IReadOnlyList<StatsdMetric> Aggregate(IReadOnlyList<StatsdMetric> batch)
        {
            // Batches of 0 or 1 are returned as they are, not copied into the reused list.
            if (batch.Count <= 1) return batch;
            _result.Clear();
            _index.Clear();
            _setDedup.Clear();

            for (int i = 0; i < batch.Count; i++)
            {
                var raw = batch[i];
                // Timers keep every sample, in batch order, alongside the merged entries.
                if (raw.Type == StatsdMetricType.Timer)
                {
                    _result.Add(raw);
                    continue;
                }

                // Sample rate is part of the key, so the same counter at rates 0.5 and 1.0 stays
                // in two entries.
                var key = new GroupKey(raw.Name, raw.Type, raw.Tags, raw.TagsHash, raw.SampleRate);
                switch (raw.Type)
                {
                    case StatsdMetricType.Counter:
                        if (_index.TryGetValue(key, out var counterIdx))
                        {
                            // Sum into the existing bucket — keeps wire volume bounded even when the
                            // same counter fires many times within a batch.
                            _result[counterIdx].Value += raw.Value;
                        }
                        else
                        {
                            _index[key] = _result.Count;
                            // A fresh copy is summed into, so the caller's metric objects never
                            // have their Value changed.
                            _result.Add(StatsdMetric.Counter(raw.Name, raw.Value, raw.SampleRate, raw.Tags));
                        }
                        break;

                    case StatsdMetricType.Gauge:
                        if (_index.TryGetValue(key, out var gaugeIdx))
                        {
                            // A later gauge takes the position of the first one, so output order
                            // follows first appearance.
                            _result[gaugeIdx] = raw; // last write wins on the same series
                        }
                        else
                        {
                            _index[key] = _result.Count;
                            _result.Add(raw);
                        }
                        break;

                    case StatsdMetricType.Set:
                        if (!_setDedup.TryGetValue(key, out var seen))
                        {
                            seen = new HashSet<string>();
                            _setDedup[key] = seen;
                        }
                        // Only the first occurrence of each value is kept; repeats within a batch
                        // are dropped.
                        if (raw.SetValue != null && seen.Add(raw.SetValue))
                            _result.Add(raw);
                        break;
                }
            }
            return _result;
        }

        /// <summary>
        /// Composite key used by counter, gauge and set aggregation. Combines name +
        /// metric type + tag-hash + sample rate so the same name under different tag sets
        /// stays distinct. Hash is pre-computed once and reused across the dictionary probes;
        /// name and tags still participate in equality so hash collisions don't fold distinct
        /// metrics together.
        /// </summary>
        internal readonly struct GroupKey : System.IEquatable<GroupKey>
        {
            private readonly string _name;
            private readonly StatsdMetricType _type;
            private readonly IReadOnlyDictionary<string, string> _tags;
            private readonly double _sampleRate;
            private readonly int _hash;

            public GroupKey(string name, StatsdMetricType type, IReadOnlyDictionary<string, string> tags, int tagsHash, double sampleRate)
            {
                _name = name; _type = type; _tags = tags; _sampleRate = sampleRate;
                unchecked
                {
                    int h = 17;
                    // A null name would throw here, but StatsdMetric rejects null names.
                    h = h * 31 + name.GetHashCode();
                    h = h * 31 + (int)type;
                    h = h * 31 + tagsHash;
                    // GroupKeys with the same name/tags but different sample rates refer to
                    // different logical streams on the wire; never fold across that.
                    h = h * 31 + sampleRate.GetHashCode();
                    _hash = h;
                }
            }

            /// <inheritdoc />
            public bool Equals(GroupKey other) =>
                _type == other._type
                && _name == other._name
                && _sampleRate == other._sampleRate
                && TagsEqual(_tags, other._tags);

            public override bool Equals(object obj) => obj is GroupKey other && Equals(other);
            public override int GetHashCode() => _hash;

            private static bool TagsEqual(IReadOnlyDictionary<string, string> a, IReadOnlyDictionary<string, string> b)
            {
                if (ReferenceEquals(a, b)) return true;
                if (a == null || b == null) return false;
                if (a.Count != b.Count) return false;
                foreach (var kv in a)
                {
                    // Values are compared ordinally; key lookup uses whatever comparer b was built
                    // with.
                    if (!b.TryGetValue(kv.Key, out var other) || other != kv.Value) return false;
                }
                return true;
            }
        }
    }
}
