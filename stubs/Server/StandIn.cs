// The server stand-in (not the game's servers, which are not rebuilt): one plain HTTP listener on 127.0.0.1 that
// routes each request by the host the app meant (the X-Original-Host header the stand-ins' transports add) and its
// path, plus one TCP listener for the older rooms. Each area registers its routes in a static Register(StandIn) of its
// own class; answers are computed from the requests and from what the stand-in holds in memory (Store).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Server
{
    public sealed class StandIn : IDisposable
    {
        public const string Variable = "STANDIN_SERVER";

        public delegate Task Handler(Call call);

        readonly List<(string host, string method, string path, Handler handler)> routes = new();
        readonly HttpListener http = new HttpListener();
        readonly TcpListener tcp = new TcpListener(IPAddress.Loopback, 0);
        readonly CancellationTokenSource stop = new CancellationTokenSource();
        readonly TextWriter log;

        public readonly Store Store = new Store();
        public int Port { get; }
        public int TcpPort => ((IPEndPoint)tcp.LocalEndpoint).Port;
        public string Url => "http://127.0.0.1:" + Port;
        public CancellationToken Stopping => stop.Token;

        /// <summary>A room connection the TCP listener accepted: set by the rooms' area.</summary>
        public Action<TcpClient> OnTcp;

        StandIn(int port, TextWriter log)
        {
            Port = port;
            this.log = log ?? TextWriter.Null;
        }

        /// <summary>Starts a stand-in on the port (0: a free one) and registers every area's routes.</summary>
        public static StandIn Start(int port = 0, TextWriter log = null)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            var server = new StandIn(port, log);
            // The TCP listener starts first, so that the areas' fields name its port (TcpPort).
            server.tcp.Start();
            foreach (var type in typeof(StandIn).Assembly.GetTypes())
                type.GetMethod("Register", BindingFlags.Public | BindingFlags.Static, new[] { typeof(StandIn) })?.Invoke(null, new object[] { server });
            server.http.Prefixes.Add(server.Url + "/");
            server.http.Start();
            Task.Run(server.Serve);
            Task.Run(server.Accept);
            return server;
        }

        /// <summary>
        /// Routes requests to <paramref name="host"/> (no port; "*" any; "auth.*" any host whose first label is auth) with <paramref name="method"/> ("*" any) whose
        /// path is <paramref name="path"/>, or starts with it where it ends in '*'. The first route that matches answers.
        /// </summary>
        public void Map(string host, string method, string path, Handler handler)
        {
            lock (routes) routes.Add((host, method, path, handler));
        }

        public void Log(string line)
        {
            lock (log) log.WriteLine("[server] " + line);
        }

        async Task Serve()
        {
            while (!stop.IsCancellationRequested)
            {
                HttpListenerContext context;
                try { context = await http.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Answer(context));
            }
        }

        async Task Accept()
        {
            while (!stop.IsCancellationRequested)
            {
                TcpClient client;
                try { client = await tcp.AcceptTcpClientAsync(stop.Token); }
                catch (Exception) { return; }
                if (OnTcp != null) _ = Task.Run(() => OnTcp(client));
                else client.Dispose();
            }
        }

        async Task Answer(HttpListenerContext context)
        {
            var call = new Call(this, context);
            Handler handler;
            lock (routes)
                handler = routes.FirstOrDefault(r => (r.host == "*" || string.Equals(r.host, call.Host, StringComparison.OrdinalIgnoreCase)
                        || r.host.EndsWith(".*") && call.Host.StartsWith(r.host.TrimEnd('*'), StringComparison.OrdinalIgnoreCase))
                    && (r.method == "*" || string.Equals(r.method, call.Method, StringComparison.OrdinalIgnoreCase))
                    && (r.path.EndsWith("*") ? call.Path.StartsWith(r.path.TrimEnd('*'), StringComparison.Ordinal) : call.Path == r.path)).handler;
            try
            {
                if (handler == null) await call.Json(404, "{\"reason\":\"no-route\",\"error-msg\":\"no such service here\"}");
                else await handler(call);
            }
            catch (Exception e)
            {
                Log($"{call.Method} {call.Host}{call.Path}: {e}");
                try { await call.Json(500, "{\"reason\":\"server-error\"}"); } catch (Exception) { }
            }
            finally
            {
                Log($"{call.Method} {call.Host}{call.Path} -> {call.Status}");
                if (!call.Streaming) try { context.Response.Close(); } catch (Exception) { }
            }
        }

        public void Dispose()
        {
            stop.Cancel();
            try { http.Stop(); http.Close(); } catch (Exception) { }
            try { tcp.Stop(); } catch (Exception) { }
        }
    }

    /// <summary>One HTTP request and its answer.</summary>
    public sealed class Call
    {
        public readonly StandIn Server;
        public readonly HttpListenerContext Context;
        public readonly string Host, Method, Path;
        public readonly NameValueCollection Query;
        public readonly byte[] Body;
        public int Status { get; private set; }
        public bool Streaming { get; private set; }

        internal Call(StandIn server, HttpListenerContext context)
        {
            Server = server;
            Context = context;
            var request = context.Request;
            Host = (request.Headers["X-Original-Host"] ?? request.Url.Host).Split(':')[0];
            Method = request.HttpMethod;
            Path = request.Url.AbsolutePath;
            Query = request.QueryString;
            var body = new MemoryStream();
            Stream input = request.InputStream;
            if ((request.Headers["Content-Encoding"] ?? "").Contains("gzip")) input = new GZipStream(input, CompressionMode.Decompress);
            input.CopyTo(body);
            Body = body.ToArray();
        }

        public string Text => Encoding.UTF8.GetString(Body);
        public string Header(string name) => Context.Request.Headers[name];

        /// <summary>The bearer token the request carries, or null.</summary>
        public string Token
        {
            get
            {
                var auth = Header("Authorization");
                return auth != null && auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? auth.Substring(7).Trim() : null;
            }
        }

        /// <summary>The user the bearer token was handed to at login, or null.</summary>
        public string User => Server.Store.UserOf(Token);

        /// <summary>The fields of a form body (k=v&amp;...).</summary>
        public Dictionary<string, string> Form() =>
            Text.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(kv => kv.Split('=', 2))
                .ToDictionary(kv => Uri.UnescapeDataString(kv[0].Replace('+', ' ')), kv => kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "");

        public Task Json(int status, string json) => Send(status, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(json));
        public Task Edn(int status, string edn) => Send(status, "application/edn; charset=utf-8", Encoding.UTF8.GetBytes(edn));
        public Task Plain(int status, string text) => Send(status, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(text));

        public async Task Send(int status, string contentType, byte[] body)
        {
            Status = status;
            var response = Context.Response;
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            await response.OutputStream.WriteAsync(body);
        }

        /// <summary>Opens a server-sent event stream on this request; it stays open until the client goes or the stand-in stops.</summary>
        public Sse OpenSse()
        {
            Status = 200;
            Streaming = true;
            var response = Context.Response;
            response.StatusCode = 200;
            response.ContentType = "text/event-stream";
            response.SendChunked = true;
            response.Headers["Cache-Control"] = "no-cache";
            return new Sse(response);
        }
    }

    /// <summary>A server-sent event stream: `data:` events and comment keep-alives.</summary>
    public sealed class Sse
    {
        readonly HttpListenerResponse response;
        readonly SemaphoreSlim gate = new SemaphoreSlim(1, 1);
        public bool Closed { get; private set; }

        internal Sse(HttpListenerResponse response) { this.response = response; }

        public Task Event(string data) => Write(string.Join("\n", data.Split('\n').Select(l => "data: " + l)) + "\n\n");
        public Task Comment(string text) => Write(": " + text + "\n\n");

        async Task Write(string text)
        {
            if (Closed) return;
            await gate.WaitAsync();
            try
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                await response.OutputStream.WriteAsync(bytes);
                await response.OutputStream.FlushAsync();
            }
            catch (Exception) { Close(); }
            finally { gate.Release(); }
        }

        public void Close()
        {
            if (Closed) return;
            Closed = true;
            try { response.Close(); } catch (Exception) { }
        }
    }
}
