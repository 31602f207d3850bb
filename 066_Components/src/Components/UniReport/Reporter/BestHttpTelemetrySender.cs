/*
 * Sends one telemetry payload as an HTTP POST through BestHTTP and maps the outcome to a
 * SendResult, which a failover chain uses to decide whether to try again. The constructor fixes
 * the endpoint and Content-Type. Each SendAsync builds a fresh request, so calls share no state.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Components.Network;
using UnityTelemetry;

namespace Components.UniReport.Reporter
{
    /// <summary>
    /// 使用 BestHTTP 实现的 HTTP Sender。
    /// </summary>
    public sealed class BestHttpTelemetrySender : ISender
    {
        private readonly Uri _endpoint;
        private readonly string _contentType;
        
        public BestHttpTelemetrySender(Uri endpoint, string contentType)
        {
            _endpoint = endpoint ?? throw new ArgumentNullException(nameof(endpoint));
            _contentType = contentType ?? throw new ArgumentNullException(nameof(contentType));
        }

        /// <summary>
        /// 发送一份关于用户行为的指标。
        /// </summary>
        public Task<SendResult> SendAsync(byte[] data, int offset, int length, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return Task.FromCanceled<SendResult>(cancellationToken);
            }

            var request = new BestHTTP.HTTPRequest(_endpoint, BestHTTP.HTTPMethods.Post);
            // When the caller passes a slice of a larger buffer, only that slice is copied, so the
            // body holds exactly length bytes. For example, offset 4 and length 10 of a 64-byte
            // buffer sends bytes 4 through 13. A whole-buffer call reuses the array without
            // copying.
            if (offset != 0 || length != data.Length)
            {
                var chunk = new byte[length];
                Buffer.BlockCopy(data, offset, chunk, 0, length);
                request.RawData = chunk;
            }
            else
            {
                request.RawData = data;
            }

            request.AddHeader("Content-Type", _contentType);
            
            return BestHttpProxy.RequestAsync(request)
                .ContinueWith(t =>
                {
                    // Cancellation is checked again after the request completes, so a token
                    // cancelled mid-flight yields Cancelled even if the request itself succeeded.
                    if (cancellationToken.IsCancellationRequested || t.IsCanceled)
                        return SendResult.Cancelled;

                    // A faulted task means there is no usable response, for example after a
                    // network error, and this is treated as worth retrying.
                    if (t.IsFaulted)
                        return SendResult.RetryableFailure;

                    var response = t.Result;
                    if (response != null && response.StatusCode is >= 200 and < 300)
                        return SendResult.Success;
                    
                    // A null response is reported as status 0, which falls through to
                    // RetryableFailure below. Every non-2xx outcome is reported to analytics with
                    // its status code before it is classified.
                    var statusCode = response?.StatusCode ?? 0;
                    GA.Report(GADesigns.ReporterSendFailed, statusCode.ToString(), 0f);

                    // 非 200 但却是客户端的错，代表已经成功收到，只是不符合要求
                    if (statusCode is >= 400 and < 500)
                        return SendResult.Cancelled;
                    
                    return SendResult.RetryableFailure;
                });
        }

        public void Dispose()
        {
            // 我们不持有资源
        }
    }
}
