using System;
using System.Threading;
using System.Threading.Tasks;

namespace UnityTelemetry.Log
{
    /// <summary>
    /// Implemented by consuming apps to ship log-entry bytes to a log backend.
    /// </summary>
    public interface ILogSender : IDisposable
    {
        /// <summary>Sends the supplied bytes (a newline-delimited batch of log entries).</summary>
        Task<SendResult> SendAsync(byte[] data, int offset, int length, CancellationToken cancellationToken);
    }
}
