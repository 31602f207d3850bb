// Stand-in for Best HTTP's BestHTTP.HTTPRequest, HTTPMethods, HTTPRequestStates: a request carried out for real over HttpClient.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BestHTTP.Cookies;

namespace BestHTTP
{
    public enum HTTPMethods { Get, Head, Post, Put, Delete, Patch, Merge, Options, Connect }

    // Order matters: callers test "State > Finished" for failures and "State < Finished" for running requests.
    public enum HTTPRequestStates { Initial, Queued, Processing, Finished, Error, Aborted, ConnectionTimedOut, TimedOut }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public class HTTPRequest : IEnumerator, IDisposable
    {
        public Uri Uri { get; set; }
        public HTTPMethods MethodType { get; set; }
        public HTTPRequestStates State { get; internal set; }
        public Exception Exception { get; internal set; }
        public HTTPResponse Response { get; internal set; }
        public OnRequestFinishedDelegate Callback { get; set; }
        public byte[] RawData { get; set; }
        public List<Cookie> Cookies { get; set; } = new List<Cookie>();
        public bool IsCookiesEnabled { get; set; } = true;
        public TimeSpan ConnectTimeout { get; set; } = TimeSpan.FromSeconds(20);
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(60);
        public bool DisableCache { get; set; }
        public bool UseStreaming { get; set; }
        public int StreamFragmentSize { get; set; } = 4 * 1024;
        public readonly Dictionary<string, List<string>> Headers = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        CancellationTokenSource cts;
        bool aborted;
        // Whether the callback for the request's end has been called (on the sender's thread, after State was set).
        volatile bool delivered;

        public HTTPRequest(Uri uri) : this(uri, HTTPMethods.Get, null) { }
        public HTTPRequest(Uri uri, HTTPMethods methodType) : this(uri, methodType, null) { }
        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback) : this(uri, HTTPMethods.Get, callback) { }
        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            MethodType = methodType;
            Callback = callback;
        }

        public void AddHeader(string name, string value)
        {
            if (!Headers.TryGetValue(name, out var list)) Headers[name] = list = new List<string>();
            list.Add(value);
        }

        public void SetHeader(string name, string value) => Headers[name] = new List<string> { value };

        public void SetRangeHeader(long firstBytePos) => SetHeader("Range", "bytes=" + firstBytePos + "-");

        public HTTPRequest Send()
        {
            State = HTTPRequestStates.Queued;
            delivered = false;
            cts = new CancellationTokenSource();
            var context = SynchronizationContext.Current;
            Task.Run(() => Run(context));
            return this;
        }

        public void Abort()
        {
            if (State >= HTTPRequestStates.Finished) return;
            aborted = true;
            cts?.Cancel();
        }

        internal HttpRequestMessage ToMessage()
        {
            var msg = new HttpRequestMessage(new HttpMethod(MethodType.ToString().ToUpperInvariant()), Uri);
            if (RawData != null) msg.Content = new ByteArrayContent(RawData);
            foreach (var h in Headers)
            {
                if (!msg.Headers.TryAddWithoutValidation(h.Key, h.Value))
                {
                    msg.Content ??= new ByteArrayContent(Array.Empty<byte>());
                    msg.Content.Headers.Remove(h.Key);
                    msg.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
            }
            // DisableCache only adds a no-cache request header in this stub, while Best HTTP uses
            // it to skip its own local response cache.
            if (DisableCache) msg.Headers.TryAddWithoutValidation("Cache-Control", "no-cache");
            var cookies = new List<string>();
            if (IsCookiesEnabled) cookies.Add(CookieJar.Container.GetCookieHeader(Uri));
            cookies.AddRange(Cookies.Select(c => c.Name + "=" + c.Value));
            cookies.RemoveAll(string.IsNullOrEmpty);
            if (cookies.Count > 0) msg.Headers.TryAddWithoutValidation("Cookie", string.Join("; ", cookies));
            msg.Options.Set(HTTPManager.ConnectTimeoutKey, ConnectTimeout);
            // The server stand-in's setting: the same request to its address, routed by the original host.
            var target = StandIn.ServerSetting.Rewrite(Uri);
            if (!ReferenceEquals(target, Uri))
            {
                msg.RequestUri = target;
                msg.Headers.TryAddWithoutValidation(StandIn.ServerSetting.HostHeader, Uri.Authority);
                msg.Headers.TryAddWithoutValidation(StandIn.ServerSetting.ProtoHeader, Uri.Scheme);
            }
            return msg;
        }

        internal async Task<HttpResponseMessage> SendMessage(HttpCompletionOption option, CancellationToken token)
        {
            var resp = await HTTPManager.Client.SendAsync(ToMessage(), option, token);
            if (IsCookiesEnabled && resp.Headers.TryGetValues("Set-Cookie", out var setCookies))
                foreach (var c in setCookies) CookieJar.Container.SetCookies(Uri, c);
            return resp;
        }

        async Task Run(SynchronizationContext context)
        {
            State = HTTPRequestStates.Processing;
            using var timeout = CancellationTokenSource.CreateLinkedTokenSource(cts.Token);
            timeout.CancelAfter(Timeout);
            try
            {
                using var msg = await SendMessage(HttpCompletionOption.ResponseHeadersRead, timeout.Token);
                var response = new HTTPResponse(this, msg);
                using var stream = await msg.Content.ReadAsStreamAsync(timeout.Token);
                if (UseStreaming)
                {
                    var buffer = new byte[StreamFragmentSize];
                    int read;
                    while ((read = await ReadFull(stream, buffer, timeout.Token)) > 0)
                    {
                        response.AddFragment(buffer.AsSpan(0, read).ToArray());
                        Response = response;
                        Deliver(context, response, wait: true);
                    }
                    response.IsStreamingFinished = true;
                }
                else
                {
                    var ms = new MemoryStream();
                    await stream.CopyToAsync(ms, timeout.Token);
                    response.Data = ms.ToArray();
                }
                Response = response;
                State = HTTPRequestStates.Finished;
            }
            catch (Exception ex)
            {
                State = aborted ? HTTPRequestStates.Aborted
                    : ex is HTTPManager.ConnectTimeoutException || ex.InnerException is HTTPManager.ConnectTimeoutException ? HTTPRequestStates.ConnectionTimedOut
                    : timeout.IsCancellationRequested ? HTTPRequestStates.TimedOut
                    : HTTPRequestStates.Error;
                if (State == HTTPRequestStates.Error) Exception = ex;
            }
            Deliver(context, Response, wait: false);
        }

        static async Task<int> ReadFull(Stream stream, byte[] buffer, CancellationToken token)
        {
            int total = 0, n;
            while (total < buffer.Length && (n = await stream.ReadAsync(buffer, total, buffer.Length - total, token)) > 0) total += n;
            return total;
        }

        void Deliver(SynchronizationContext context, HTTPResponse response, bool wait)
        {
            var callback = Callback;
            if (callback == null) { delivered |= !wait; return; }
            // When Send captured no synchronization context, the callback runs on a thread-pool
            // thread in this stub, whereas Best HTTP calls callbacks on Unity's main thread from
            // its update loop.
            if (context == null) { callback(this, response); delivered |= !wait; return; }
            if (!wait) { context.Post(_ => { try { callback(this, response); } finally { delivered = true; } }, null); return; }
            using var done = new ManualResetEventSlim();
            context.Post(_ => { try { callback(this, response); } finally { done.Set(); } }, null);
            done.Wait();
        }

        // Yielded from a coroutine: waits until the request is over and its callback has been called.
        public object Current => null;
        public bool MoveNext() => State < HTTPRequestStates.Finished || !delivered;
        public void Reset() { }

        public void Dispose() => cts?.Dispose();
    }
}
