/*
 * Stores log entries on disk so they can be reloaded later, with one file per segment id and one
 * JSON line per entry. Append serialises an entry through LogEntry.ToFields and the JSON provider,
 * then adds it as a single line to that segment's file. LoadAll reads every segment file back in
 * id order, rebuilding entries with LogEntry.FromFields. Lines that are blank, fail to deserialise
 * or lack required fields are skipped. Remove deletes a segment's file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityTelemetry.Log
{
    /// <summary>
    /// Disk-backed persister. Each segment is stored as a <c>.seg</c> file containing
    /// JSONL lines, one per log entry.
    /// </summary>
    public sealed class FileLogPersister : ITelemetryPersister<LogEntry>
    {
        /// <summary>
        /// This extension builds write paths and also acts as the LoadAll filter, so files in the
        /// directory without it are never loaded.
        /// </summary>
        private const string FileExtension = ".seg";
        private readonly string _directory;
        private readonly IJsonProvider _jsonProvider;

        /// <param name="directory">Directory in which segment files are stored. Created if missing.</param>
        /// <param name="jsonProvider">JSON serialisation strategy.</param>
        public FileLogPersister(string directory, IJsonProvider jsonProvider)
        {
            _directory = directory ?? throw new ArgumentNullException(nameof(directory));
            _jsonProvider = jsonProvider ?? throw new ArgumentNullException(nameof(jsonProvider));

            // Creating the directory up front lets Append open a writer without first checking
            // that the directory exists.
            if (!Directory.Exists(_directory))
                Directory.CreateDirectory(_directory);
        }

        /// <inheritdoc />
        public void Append(string segmentId, LogEntry item)
        {
            var path = SegmentPath(segmentId);
            // No global labels are passed here, so the stored line holds only the entry's own
            // fields; LogTransport merges global labels at send time.
            var fields = LogEntry.ToFields(item, item.Labels);
            var json = _jsonProvider.Serialize(fields);
            // With append set to true the file is created on first use and each call adds exactly
            // one line; disposing the writer flushes that line before Append returns.
            using (var writer = new StreamWriter(path, append: true))
            {
                writer.WriteLine(json);
            }
        }

        /// <inheritdoc />
        public void Remove(string segmentId)
        {
            var path = SegmentPath(segmentId);
            // Removing a segment that has no file does nothing.
            if (File.Exists(path))
                File.Delete(path);
        }

        /// <inheritdoc />
        public IReadOnlyList<PersistedSegment<LogEntry>> LoadAll()
        {
            // The directory can disappear after construction, so its absence means an empty result
            // rather than an error.
            if (!Directory.Exists(_directory))
                return Array.Empty<PersistedSegment<LogEntry>>();

            var files = Directory.GetFiles(_directory, "*" + FileExtension);
            if (files.Length == 0)
                return Array.Empty<PersistedSegment<LogEntry>>();

            // Two numeric ids compare by value, so "9" sorts before "10". Any pair with a
            // non-numeric name falls back to ordinal order, so "10" sorts before "a".
            Array.Sort(files, (a, b) =>
            {
                var sa = Path.GetFileNameWithoutExtension(a);
                var sb = Path.GetFileNameWithoutExtension(b);
                if (long.TryParse(sa, out var ia) && long.TryParse(sb, out var ib))
                    return ia.CompareTo(ib);
                return string.Compare(sa, sb, StringComparison.Ordinal);
            });

            var result = new List<PersistedSegment<LogEntry>>(files.Length);

            foreach (var file in files)
            {
                var id = Path.GetFileNameWithoutExtension(file);
                var items = new List<LogEntry>();
                var lines = File.ReadAllLines(file);
                foreach (var line in lines)
                {
                    // Blank lines, such as a trailing empty line, are skipped rather than passed
                    // to the provider.
                    if (string.IsNullOrEmpty(line))
                        continue;
                    var fields = _jsonProvider.Deserialize(line);
                    if (fields == null)
                        continue;
                    var entry = LogEntry.FromFields(fields);
                    if (entry != null)
                        items.Add(entry);
                }

                // A segment with no recoverable entries is left out of the result, but its file
                // stays on disk.
                if (items.Count > 0)
                    result.Add(new PersistedSegment<LogEntry>(id, items));
            }

            return result;
        }

        /// <summary>
        /// An id of "42" maps to "42.seg" inside the persister's directory.
        /// </summary>
        private string SegmentPath(string segmentId) =>
            Path.Combine(_directory, segmentId + FileExtension);
    }
}
