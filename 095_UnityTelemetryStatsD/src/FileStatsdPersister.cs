using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityTelemetry.StatsD
{
    /// <summary>
    /// <see cref="ITelemetryPersister{StatsdMetric}"/> backed by one file per segment
    /// inside the directory the caller passes in:
    /// <code>
    ///   &lt;directory&gt;/11732380.seg
    ///   &lt;directory&gt;/11732381.seg
    /// </code>
    /// Each <c>.seg</c> holds one StatsD metric per line, including tags and sample rate,
    /// so a replayed metric carries the same data as the original one.
    /// </summary>
    /// <remarks>
    /// <list type="bullet">
    ///   <item><description><see cref="Append"/> — appends an item to the segment file.</description></item>
    ///   <item><description><see cref="Remove"/> — deletes the segment file.</description></item>
    ///   <item><description><see cref="LoadAll"/> — returns every non-empty segment in ascending-id order.</description></item>
    /// </list>
    /// <para>
    /// Wire format per line: <c>kind | name | value | sample-rate | set-value | tags</c>
    /// joined by <c>|</c>. Kind is one char: <c>C</c> (counter), <c>G</c> (gauge),
    /// <c>T</c> (timer), <c>S</c> (set). Tags serialize as <c>k:v</c> pairs joined by <c>,</c>;
    /// an empty tag block is represented by a trailing empty field. <c>|</c> and <c>,</c>
    /// inside names/tags are not escaped.
    /// </para>
    /// </remarks>
    public sealed class FileStatsdPersister : ITelemetryPersister<StatsdMetric>
    {
        /// <summary>
        /// Segment files are matched by this extension in LoadAll, so files with any other
        /// extension in the directory are ignored.
        /// </summary>
        private const string FileExtension = ".seg";
        private const char Sep = '|';

        private readonly string _directory;

        public FileStatsdPersister(string directory)
        {
            _directory = directory ?? throw new ArgumentNullException(nameof(directory));
            // Creating the directory up front lets Append open a new segment file without checking
            // for the directory first.
            if (!Directory.Exists(_directory)) Directory.CreateDirectory(_directory);
        }

        public void Append(string segmentId, StatsdMetric item)
        {
            // Each call opens, appends one line and closes the file, so a line already written
            // stays on disk even if the process stops before the next append.
            using var w = new StreamWriter(SegmentPath(segmentId), append: true);
            w.WriteLine(SerializeLine(item));
        }

        public void Remove(string segmentId)
        {
            var path = SegmentPath(segmentId);
            if (File.Exists(path)) File.Delete(path);
        }

        public IReadOnlyList<PersistedSegment<StatsdMetric>> LoadAll()
        {
            if (!Directory.Exists(_directory)) return Array.Empty<PersistedSegment<StatsdMetric>>();
            var files = Directory.GetFiles(_directory, "*" + FileExtension);
            if (files.Length == 0) return Array.Empty<PersistedSegment<StatsdMetric>>();

            // Numeric ids sort by value, so "9" comes before "10"; if either name is not a long,
            // the pair falls back to ordinal string order.
            Array.Sort(files, (a, b) =>
            {
                var aName = Path.GetFileNameWithoutExtension(a);
                var bName = Path.GetFileNameWithoutExtension(b);
                if (long.TryParse(aName, out var aId) && long.TryParse(bName, out var bId))
                    return aId.CompareTo(bId);
                return string.Compare(aName, bName, StringComparison.Ordinal);
            });

            var result = new List<PersistedSegment<StatsdMetric>>(files.Length);
            foreach (var path in files)
            {
                var id = Path.GetFileNameWithoutExtension(path);
                var items = new List<StatsdMetric>();
                foreach (var line in File.ReadAllLines(path))
                {
                    // A trailing newline or a partly written file can leave empty lines; they are
                    // skipped rather than treated as parse failures.
                    if (string.IsNullOrEmpty(line)) continue;
                    var parsed = DeserializeLine(line);
                    // Lines that fail to parse are dropped one by one, so one bad line does not
                    // discard the rest of its segment.
                    if (parsed != null) items.Add(parsed);
                }
                // A segment whose lines were all empty or unparseable is left out of the result,
                // but its file is not deleted here.
                if (items.Count > 0) result.Add(new PersistedSegment<StatsdMetric>(id, items));
            }
            return result;
        }

        private string SegmentPath(string segmentId) => Path.Combine(_directory, segmentId + FileExtension);

        // ---------------- Wire format ----------------

        internal static string SerializeLine(StatsdMetric metric)
        {
            // Unknown types are written as 'C', so on reload they come back as counters.
            char kind = metric.Type switch
            {
                StatsdMetricType.Counter => 'C',
                StatsdMetricType.Gauge   => 'G',
                StatsdMetricType.Timer   => 'T',
                StatsdMetricType.Set     => 'S',
                _                        => 'C',
            };
            // Invariant "G" formatting keeps '.' as the decimal point, so a file written under one
            // culture parses under another.
            var value = metric.Value.ToString("G", CultureInfo.InvariantCulture);
            var sr = metric.SampleRate.ToString("G", CultureInfo.InvariantCulture);
            var setValue = metric.SetValue ?? string.Empty;
            var tags = SerializeTags(metric.Tags);
            return $"{kind}{Sep}{metric.Name}{Sep}{value}{Sep}{sr}{Sep}{setValue}{Sep}{tags}";
        }

        internal static StatsdMetric DeserializeLine(string line)
        {
            var parts = line.Split(Sep);
            // Six fields is the minimum: kind, name, value, rate, set value and tags, even when
            // the tag field is empty.
            if (parts.Length < 6) return null;

            var kind = parts[0];
            var name = parts[1];
            if (!double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                return null;
            if (!double.TryParse(parts[3], NumberStyles.Float, CultureInfo.InvariantCulture, out var sampleRate))
                return null;
            var setValue = parts[4];
            // Tags fragment should be re-joined in case the tag content contained a '|'.
            var tagsSer = parts.Length > 6 ? string.Join(Sep.ToString(), parts, 5, parts.Length - 5) : parts[5];

            IReadOnlyDictionary<string, string> tags = null;
            if (!string.IsNullOrEmpty(tagsSer)) tags = ParseTags(tagsSer);

            // Gauges and sets are rebuilt with rate 1.0 whatever the stored rate is, which matches
            // how the factories create them; unknown kinds yield null and the line is skipped.
            return kind switch
            {
                "C" => StatsdMetric.Counter(name, value, sampleRate, tags),
                "G" => StatsdMetric.Gauge(name, value, tags),
                "T" => StatsdMetric.Timer(name, value, sampleRate, tags),
                "S" => StatsdMetric.Set(name, setValue, tags),
                _   => null,
            };
        }

        private static string SerializeTags(IReadOnlyDictionary<string, string> tags)
        {
            if (tags == null || tags.Count == 0) return string.Empty;
            // Sort by key for a deterministic on-disk representation; useful for tests too.
            var items = new List<KeyValuePair<string, string>>(tags.Count);
            foreach (var kv in tags) items.Add(kv);
            items.Sort((a, b) => string.Compare(a.Key, b.Key, StringComparison.Ordinal));
            var parts = new string[items.Count];
            for (int i = 0; i < items.Count; i++) parts[i] = items[i].Key + ":" + items[i].Value;
            return string.Join(",", parts);
        }

        private static Dictionary<string, string> ParseTags(string serialized)
        {
            var parts = serialized.Split(',');
            var dict = new Dictionary<string, string>(parts.Length, StringComparer.Ordinal);
            foreach (var p in parts)
            {
                var colon = p.IndexOf(':');
                // Entries with no colon, or with an empty key (colon at index 0), are skipped.
                if (colon <= 0) continue;
                dict[p.Substring(0, colon)] = p.Substring(colon + 1);
            }
            // Null, rather than an empty dictionary, keeps a reloaded tagless metric the same as
            // one created with no tags.
            return dict.Count > 0 ? dict : null;
        }
    }
}
