using System;
using System.Threading;
using System.Threading.Tasks;

namespace UnityTelemetry.StatsD
{
    /// <summary>
    /// Abstract transport seam for DogStatsD datagrams. Implementations can ship over UDP,
    /// a Unix domain socket, or a test spy — all without changing the rest of the pipeline.
    ///
    /// <para>
    /// Implementations encode the wire-level endpoint: they own the socket, not the client, so
    /// reconnection and endpoint changes are isolated to the sender.
    /// </para>
    /// </summary>
    public interface IStatsdSender : IDisposable
    {
        /// <summary>
        /// Ships <paramref name="length"/> bytes starting at <paramref name="offset"/>.
        /// The payload holds one or more StatsD lines separated by newlines.
        /// </summary>
        Task<SendResult> SendAsync(byte[] data, int offset, int length, CancellationToken cancellationToken);
    }
}
