using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UnityTelemetry.StatsD.Internal;

namespace UnityTelemetry.StatsD
{
    /// <summary>
    /// Configuration for <see cref="StatsdTransport"/>. The defaults match the DogStatsD wire.
    /// </summary>
    public sealed class StatsdTransportOptions
    {
        /// <summary>
        /// The datagram sender that owns the socket. Required.
        /// </summary>
        public IStatsdSender Sender { get; set; }

        /// <summary>
        /// Optional prefix prepended to every metric name on the wire (e.g. <c>"game"</c> →
        /// <c>game.player.kill</c>). Empty/null disables prefixing.
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>Max payload size per send. 0 (default) disables splitting.</summary>
        public int MaxPacketSize { get; set; }

        /// <summary>
        /// Separator inserted between <see cref="Prefix"/> and the metric name (when prefix is
        /// non-empty). Defaults to <c>'.'</c> — the DogStatsD convention. Override for consumers
        /// that need a different convention, e.g. <c>'_'</c> for metrics that flow into GCP
        /// Cloud Monitoring, which rejects <c>.</c> in custom-metric identifiers.
        /// </summary>
        public char PrefixSeparator { get; set; } = '.';
    }

    /// <summary>
    /// Thin transport that aggregates a batch of <see cref="StatsdMetric"/> records and
    /// ships them through a <see cref="IStatsdSender"/>. Callers with different sinks
    /// can implement the sender seam alone and reuse this batcher.
    /// </summary>
    public sealed class StatsdTransport : ITelemetryTransport<StatsdMetric>, IDisposable
    {
        private readonly StatsdTransportOptions _options;
        private readonly BatchAggregator _aggregator = new BatchAggregator();

        public StatsdTransport(StatsdTransportOptions options)
        {
            _options = options ?? throw new ArgumentNullException(nameof(options));
            if (options.Sender == null) throw new ArgumentException("Sender is required.", nameof(options));
            // 0 means send everything in one payload; negative values are rejected up front.
            if (options.MaxPacketSize < 0) throw new ArgumentException("MaxPacketSize must be >= 0.", nameof(options));
        }

        public async Task<SendResult> SendAsync(IReadOnlyList<StatsdMetric> batch, IReadOnlyDictionary<string, string> globalLabels, CancellationToken cancellationToken)
        {
            // An empty batch returns Success without calling the sender at all.
            if (batch.Count == 0) return SendResult.Success;
            cancellationToken.ThrowIfCancellationRequested();

            var aggregated = _aggregator.Aggregate(batch);
            // The aggregator reuses its result list, so the lines are serialized into a separate
            // list before any await.
            var lines = new List<byte[]>(aggregated.Count);

            for (int i = 0; i < aggregated.Count; i++)
                lines.Add(StatsdSerializer.Serialize(aggregated[i], _options.Prefix, globalLabels, _options.PrefixSeparator));

            if (_options.MaxPacketSize > 0) return await SendPackets(lines, cancellationToken).ConfigureAwait(false);
            return await SendAll(lines, cancellationToken).ConfigureAwait(false);
        }

        public void Dispose() => _options.Sender.Dispose();

        private async Task<SendResult> SendAll(List<byte[]> lines, CancellationToken ct)
        {
            // Concatenate with '\n' separators without going through a UTF-8 string round-trip.
            int total = 0;
            for (int i = 0; i < lines.Count; i++)
            {
                // A separator comes before every line but the first: 3 lines of 10 bytes make 32
                // bytes.
                if (i > 0) total += 1;
                total += lines[i].Length;
            }

            var buffer = new byte[total];
            int offset = 0;
            for (int i = 0; i < lines.Count; i++)
            {
                // An empty first line would leave offset at 0, so no separator is written after it
                // and the computed total comes out one byte too large.
                if (offset > 0) { buffer[offset] = (byte)'\n'; offset++; }
                Buffer.BlockCopy(lines[i], 0, buffer, offset, lines[i].Length);
                offset += lines[i].Length;
            }
            return await _options.Sender.SendAsync(buffer, 0, buffer.Length, ct).ConfigureAwait(false);
        }

        private async Task<SendResult> SendPackets(List<byte[]> lines, CancellationToken ct)
        {
            int maxSize = _options.MaxPacketSize;
            var sender = _options.Sender;
            var packet = new byte[maxSize];
            int offset = 0;

            for (int i = 0; i < lines.Count; i++)
            {
                var line = lines[i];

                // A line bigger than the packet is sent alone, after flushing whatever is pending,
                // so it is never cut.
                if (line.Length > maxSize)
                {
                    if (offset > 0)
                    {
                        var s = await sender.SendAsync(packet, 0, offset, ct).ConfigureAwait(false);
                        // The first failed send stops the loop; lines already sent are not rolled
                        // back.
                        if (s != SendResult.Success) return s;
                        offset = 0;
                    }
                    var lr = await sender.SendAsync(line, 0, line.Length, ct).ConfigureAwait(false);
                    if (lr != SendResult.Success) return lr;
                    continue;
                }

                // A newline is only needed when the packet already has content: with a 100-byte
                // limit, 60 buffered plus a 40-byte line needs 101, so the packet is flushed
                // first.
                int extra = offset == 0 ? line.Length : 1 + line.Length;
                if (offset + extra > maxSize)
                {
                    var s = await sender.SendAsync(packet, 0, offset, ct).ConfigureAwait(false);
                    if (s != SendResult.Success) return s;
                    offset = 0;
                    extra = line.Length;
                }

                // The packet buffer is reused after each send, so senders must finish with the
                // bytes before their task completes.
                if (offset > 0) packet[offset++] = (byte)'\n';
                Buffer.BlockCopy(line, 0, packet, offset, line.Length);
                offset += line.Length;
            }

            if (offset > 0)
                return await sender.SendAsync(packet, 0, offset, ct).ConfigureAwait(false);

            return SendResult.Success;
        }
    }
}
