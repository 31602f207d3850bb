// Stands in for UnityEngine.Networking (UnityWebRequest, UnityWebRequestAsyncOperation, DownloadHandler,
// DownloadHandlerBuffer): requests are sent with System.Net.Http.HttpClient; results reach the request on the frame
// loop, as in the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal void Finish() => Complete();
    }

    public class DownloadHandler : IDisposable
    {
        internal MemoryStream buffer = new MemoryStream();

        public byte[] data => buffer.ToArray();
        internal void Receive(byte[] chunk, int length) => buffer.Write(chunk, 0, length);
        public void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress = 0, Success = 1, ConnectionError = 2, ProtocolError = 3, DataProcessingError = 4 }

        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, string> responseHeaders;
        CancellationTokenSource cancel;
        UnityWebRequestAsyncOperation operation;
        SynchronizationContext main;
        long received, expected = -1;
        volatile bool finished, aborted;

        UnityWebRequest(string url, DownloadHandler downloadHandler) { this.url = url; this.downloadHandler = downloadHandler; }

        public string url { get; set; }
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public Result result { get; private set; } = Result.InProgress;
        public float downloadProgress => operation != null && operation.isDone ? 1f : expected > 0 ? (float)Interlocked.Read(ref received) / expected : operation == null ? 0f : -1f;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, new DownloadHandlerBuffer());
        public static string UnEscapeURL(string s) => WWWTranscoder.URLDecode(s, Encoding.UTF8);

        public void SetRequestHeader(string name, string value)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("Cannot set a Request Header with a null or empty name");
            if (value == null) throw new ArgumentException("Cannot set a Request header with a null");
            if (operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent and its request headers cannot be altered");
            requestHeaders[name] = value;
        }
        public string GetResponseHeader(string name) => responseHeaders != null && responseHeaders.TryGetValue(name, out string v) ? v : null;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot begin sending the request again");
            operation = new UnityWebRequestAsyncOperation();
            main = MainThread.Capture();
            cancel = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
            Task.Run(() => Run(cancel.Token));
            return operation;
        }

        async Task Run(CancellationToken token)
        {
            Result res = Result.Success;
            string err = null;
            try
            {
                using (var msg = new HttpRequestMessage(HttpMethod.Get, url))
                {
                    foreach (var h in requestHeaders) msg.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    // The server stand-in's setting: the same request to its address, routed by the original host.
                    var target = StandIn.ServerSetting.Rewrite(msg.RequestUri);
                    if (!ReferenceEquals(target, msg.RequestUri))
                    {
                        msg.Headers.TryAddWithoutValidation(StandIn.ServerSetting.HostHeader, msg.RequestUri.Authority);
                        msg.Headers.TryAddWithoutValidation(StandIn.ServerSetting.ProtoHeader, msg.RequestUri.Scheme);
                        msg.RequestUri = target;
                    }
                    using (HttpResponseMessage resp = await client.SendAsync(msg, HttpCompletionOption.ResponseHeadersRead, token))
                    {
                        responseCode = (long)resp.StatusCode;
                        var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        foreach (var h in resp.Headers.Concat(resp.Content.Headers)) headers[h.Key] = string.Join(", ", h.Value);
                        responseHeaders = headers;
                        expected = resp.Content.Headers.ContentLength ?? -1;
                        using (Stream body = await resp.Content.ReadAsStreamAsync(token))
                        {
                            var chunk = new byte[16384];
                            int n;
                            while ((n = await body.ReadAsync(chunk, 0, chunk.Length, token)) > 0)
                            {
                                downloadHandler?.Receive(chunk, n);
                                Interlocked.Add(ref received, n);
                            }
                        }
                        if (responseCode >= 400)
                        {
                            res = Result.ProtocolError;
                            err = "HTTP/1.1 " + responseCode + " " + resp.ReasonPhrase;
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
                res = Result.ConnectionError;
                err = aborted ? "Request aborted" : "Request timeout";
            }
            catch (Exception e)
            {
                res = Result.ConnectionError;
                // Failures carry the .NET exception text, not Unity's own messages such as "Cannot
                // connect to destination host".
                err = e is HttpRequestException h && h.InnerException != null ? h.InnerException.Message : e.Message;
            }
            finished = true;
            MainThread.Post(main, () =>
            {
                result = res;
                error = err;
                operation.Finish();
            });
        }

        // Disposing a request still under way aborts it, as in the engine.
        public void Dispose()
        {
            if (operation != null && !finished) { aborted = true; cancel?.Cancel(); }
            downloadHandler?.Dispose();
        }
    }
}
