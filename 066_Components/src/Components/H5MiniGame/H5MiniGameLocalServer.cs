/*
 * Runs a loopback HttpListener that maps URLs under /gameId/ to files under webRoot. Start picks a
 * free port, starts the listener and leaves Serve running in the background. UrlFor builds the
 * URLs a caller loads, IsAllowed checks a URL against the same prefix, and IsServingPath keeps
 * every served file inside webRoot. Dispose closes the listener, which ends Serve.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Components.H5MiniGame
{
    using Path = System.IO.Path;

    /// <summary>
    /// Serves one unpacked game package from webRoot over http on 127.0.0.1, under /gameId/, on a
    /// free port, so the web view can load it like a site.
    /// </summary>
    internal class H5MiniGameLocalServer : IDisposable
    {
        private readonly string _webRoot;
        private readonly string _gameId;
        private HttpListener _listener;
        private int _port;

        public H5MiniGameLocalServer(string webRoot, string gameId)
        {
            _webRoot = Path.GetFullPath(webRoot);
            _gameId = gameId;
        }

        /// <summary>
        /// Escaping the id keeps it to one path segment; _port is 0 until Start runs, so Prefix and
        /// UrlFor give usable URLs only after Start.
        /// </summary>
        private string Prefix => $"http://127.0.0.1:{_port}/{Uri.EscapeDataString(_gameId)}/";

        public void Start()
        {
            // Port 0 lets the system choose a free port; the probe is stopped immediately and only
            // its port number is kept.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            _port = ((IPEndPoint) probe.LocalEndpoint).Port;
            probe.Stop();
            _listener = new HttpListener();
            _listener.Prefixes.Add(Prefix);
            _listener.Start();
            // Serve runs on the thread pool and is not awaited, so Start returns while requests
            // are being served.
            Task.Run(Serve);
        }

        public string UrlFor(string entryPath, string query)
        {
            var url = Prefix + entryPath.TrimStart('/');
            return string.IsNullOrEmpty(query) ? url : url + "?" + query.TrimStart('?');
        }

        public bool IsAllowed(Uri uri)
        {
            return uri.Scheme == Uri.UriSchemeHttp && uri.Host == "127.0.0.1" && uri.Port == _port &&
                   uri.AbsolutePath.StartsWith("/" + Uri.EscapeDataString(_gameId) + "/", StringComparison.Ordinal);
        }

        public bool IsServingPath(string path)
        {
            // Trailing separators are trimmed so "root/" and "root" compare equal, and the
            // separator appended to root stops a sibling such as "root2" from passing; the
            // comparison is ordinal, so case matters.
            var full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
            var root = _webRoot.TrimEnd(Path.DirectorySeparatorChar);
            return full == root || full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.Ordinal);
        }

        private async Task Serve()
        {
            while (_listener != null && _listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                // Drops "/" + id + "/" from the unescaped path; for id "g1", "/g1/js/app.js" gives
                // "js/app.js".
                var relative = Uri.UnescapeDataString(context.Request.Url.AbsolutePath)
                    .Substring(_gameId.Length + 2);
                // GetFullPath resolves any ".." segments before IsServingPath checks the result,
                // so a path that climbs out of webRoot gets a 404.
                var file = Path.GetFullPath(Path.Combine(_webRoot, relative));
                var response = context.Response;
                if (IsServingPath(file) && File.Exists(file))
                {
                    var bytes = File.ReadAllBytes(file);
                    response.ContentType = ContentType(file);
                    response.ContentLength64 = bytes.Length;
                    await response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                }
                else
                {
                    response.StatusCode = 404;
                }
                // Every response is closed, whether or not the file was found, before the loop
                // waits for the next request.
                response.Close();
            }
        }

        private static string ContentType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".html": case ".htm": return "text/html";
                case ".js": return "application/javascript";
                case ".css": return "text/css";
                case ".json": return "application/json";
                case ".png": return "image/png";
                case ".jpg": case ".jpeg": return "image/jpeg";
                case ".wasm": return "application/wasm";
                case ".mp3": return "audio/mpeg";
                default: return "application/octet-stream";
            }
        }

        public void Dispose()
        {
            var listener = _listener;
            // _listener is cleared before Close so the Serve loop condition fails; the pending
            // GetContextAsync then throws, and Serve returns through its catch.
            _listener = null;
            listener?.Close();
        }
    }
}
