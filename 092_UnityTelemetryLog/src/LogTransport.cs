using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityTelemetry.Log
{
    /// <summary>
    /// Transport that uploads a batch of log entries through an
    /// <see cref="ILogSender"/>. Each entry is serialised to a
    /// JSON string and the strings are joined newline-separated in the payload.
    /// </summary>
    public sealed class LogTransport : ITelemetryTransport<LogEntry>, IDisposable
    {
        private readonly LogTransportOptions _options;

        /// <param name="options">Configuration container.</param>
        public LogTransport(LogTransportOptions options)
        {
            _options = options ?? throw new ArgumentNullException(nameof(options));

            if (options.Sender == null)
                throw new ArgumentException("Sender is required.", nameof(options));
            if (options.JsonProvider == null)
                throw new ArgumentException("JsonProvider is required.", nameof(options));
        }

        /// <inheritdoc />
        public async Task<SendResult> SendAsync(IReadOnlyList<LogEntry> batch, IReadOnlyDictionary<string, string> globalLabels, CancellationToken cancellationToken)
        {
            // An empty batch counts as a success without calling the sender.
            if (batch.Count == 0)
                return SendResult.Success;

            // Cancellation is checked once before serialisation; after that only the sender sees
            // the token.
            cancellationToken.ThrowIfCancellationRequested();

            var lines = new List<string>(batch.Count);
            for (var i = 0; i < batch.Count; i++)
            {
                var entry = batch[i];
                var fields = LogEntry.ToFields(entry, entry.Labels, globalLabels);
                lines.Add(_options.JsonProvider.Serialize(fields));
            }

            // Lines are joined without a trailing newline, so a batch of 3 entries carries 2
            // separators.
            var data = Encoding.UTF8.GetBytes(string.Join("\n", lines));
            return await _options.Sender.SendAsync(data, 0, data.Length, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public void Dispose() => _options.Sender.Dispose();
    }

    /// <summary>
    /// Options for constructing a <see cref="LogTransport"/>.
    /// </summary>
    public sealed class LogTransportOptions
    {
        /// <summary>
        /// The log-shipping backend. Required.
        /// </summary>
        public ILogSender Sender { get; set; }

        /// <summary>The JSON serialisation strategy used to encode each entry's NVPs.</summary>
        public IJsonProvider JsonProvider { get; set; }
    }
}
