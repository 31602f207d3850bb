/*
 * Deduplicates identical HTTP requests made close together. Each request is reduced to a
 * fingerprint of URL, method, body hash and headers. Depending on the age of a pending entry with
 * the same fingerprint, In returns the existing task, aborts and restarts the request while
 * keeping the same task, or starts a new request. Entries are removed when their task completes or
 * when they are superseded. invoker must send the request and complete the task it is given.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BestHTTP;
using Nornerio.Protocol.HTTP;

namespace Components.Network
{
    class HttpRequestThrottle
    {
        private struct RequestFingerprint: IEquatable<RequestFingerprint>
        {
            private string Url;
            private int Method;
            private string Data;
            private int Header;

            public RequestFingerprint(IHttpRequest request)
            {
                Url = request.Uri.AbsoluteUri;
                Method = request.Method.GetHashCode();
                // For gzip bodies the hash skips the first 8 bytes (magic, method, flags and
                // modification time) and the 8-byte CRC and length trailer, so the modification
                // time does not affect the match.
                if (request.Headers.Any(h => h.Key == "Content-Encoding" && h.Value == "gzip"))
                {
                    Data = GetHashCode(request.Data[8..^8]);
                }
                else
                {
                    Data = GetHashCode(request.Data);
                }
                // Headers are combined in order, so the same headers in a different order give a
                // different fingerprint.
                var hash = new HashCode();
                foreach (var pair in request.Headers)
                {
                    hash.Add(pair.Key);
                    hash.Add(pair.Value);
                }
                Header = hash.ToHashCode();

                static string GetHashCode(byte[] data)
                {
                    // Null and empty bodies both hash to "0", so they match each other.
                    if (data == null || data.Length == 0)
                    {
                        return "0";
                    }
                    var md5 = System.Security.Cryptography.MD5.Create();
                    byte[] hash = md5.ComputeHash(data);
                    return BitConverter.ToString(hash);
                }
            }

            public override string ToString()
            {
                return $"{GetHashCode()} ({nameof(Url)}: {Url}, {nameof(Method)}: {Method}, {nameof(Data)}: {Data}, {nameof(Header)}: {Header})";
            }

            public bool Equals(RequestFingerprint other)
            {
                return Url == other.Url && Method == other.Method && Data == other.Data && Header == other.Header;
            }
        }

        struct Request
        {
            public HTTPRequest req;
            public long timestamp;
            public TaskCompletionSource<HTTPResponse> task;
            public CancellationTokenSource cancellationToken;
        }
        private const string tag = "HttpRequestThrottle";
        private readonly ConcurrentDictionary<RequestFingerprint, Request> _requests = new ConcurrentDictionary<RequestFingerprint, Request>();

        public int throwInMs;
        public int replaceInMs;
        public Func<IHttpRequest, TaskCompletionSource<HTTPResponse>, CancellationToken, HTTPRequest> invoker;
        public Action<string[]> eventLogger;
        
        public Task<HTTPResponse> In(IHttpRequest request)
        {
            var fingerprint = new RequestFingerprint(request);
            // Current time in milliseconds; a tick is 100 ns.
            var now = DateTime.Now.Ticks / 10000L;
            TaskCompletionSource<HTTPResponse> task = null;
            if (_requests.TryGetValue(fingerprint, out var r))
            {
                // Example with throwInMs 500 and replaceInMs 3000: a repeat after 200 ms reuses
                // the pending task, a repeat after 1500 ms replaces the request, and a repeat
                // after 5000 ms starts fresh.
                if (r.timestamp + throwInMs > now)
                {
                    eventLogger?.Invoke(new[] { tag, "reuse", request.Uri.AbsolutePath });
                    return r.task.Task;
                }
                else if (r.timestamp + replaceInMs > now)
                {
                    eventLogger?.Invoke(new[] { tag, "redirect", request.Uri.AbsolutePath });
                    // The old request is cancelled and aborted, but its completion source is kept,
                    // so callers already awaiting it receive the new response.
                    r.cancellationToken.Cancel();
                    r.req.Abort();
                    task = r.task;
                }
                else
                {
                    eventLogger?.Invoke(new[] { tag, "ignore", request.Uri.AbsolutePath });
                }

                if (!_requests.TryRemove(fingerprint, out var _))
                {
                    eventLogger?.Invoke(new[] { tag, "error", "remove-exists", request.Uri.AbsolutePath });
                }
            }

            if (task == null)
            {
                // Continuations run asynchronously, so the cleanup below never runs inline on the
                // thread that completes the task.
                task = new TaskCompletionSource<HTTPResponse>(TaskCreationOptions.RunContinuationsAsynchronously);
                // Removes the entry once the task completes in any way.
                task.Task.ContinueWith(t =>
                {
                    if (_requests.TryGetValue(fingerprint, out var _))
                    {
                        if (!_requests.TryRemove(fingerprint, out var _))
                        {
                            eventLogger?.Invoke(new[] { tag, "error", "remove-finish", request.Uri.AbsolutePath });
                        }
                    }
                });
            }
            r = new Request
            {
                timestamp = now,
                task = task,
                cancellationToken = new CancellationTokenSource()
            };
            // invoker starts the request and is expected to complete r.task and honor the token.
            r.req = invoker(request, r.task, r.cancellationToken.Token);
            
            if (!_requests.TryAdd(fingerprint, r))
            {
                eventLogger?.Invoke(new[] { tag, "error", "add", request.Uri.AbsolutePath });
            }
            return r.task.Task;
        }
    }
}
