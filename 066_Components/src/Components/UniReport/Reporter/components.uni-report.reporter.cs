/*
 * Declares a disposable sender that writes a byte range asynchronously and returns a telemetry
 * SendResult.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityTelemetry;

namespace Components.UniReport.Reporter
{
    /// <summary>
    /// 不是线程安全的
    /// </summary>
    public interface ISender : IDisposable
    {
        /// <summary>
        /// Only data[offset..offset+length) is meant to be sent.
        /// </summary>
        Task<UnityTelemetry.SendResult> SendAsync(byte[] data, int offset, int length,
            CancellationToken cancellationToken);
    }
}
