// Stand-in for Best HTTP's BestHTTP.HTTPResponse: status, headers and body of a finished (or streaming) request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace BestHTTP
{
    public class HTTPResponse : IDisposable
    {
        public HTTPRequest baseRequest { get; }
        public int VersionMajor { get; }
        public int VersionMinor { get; }
        public int StatusCode { get; }
        public string Message { get; }
        public bool IsSuccess => (StatusCode >= 200 && StatusCode < 300) || StatusCode == 304;
        public Dictionary<string, List<string>> Headers { get; } = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        public byte[] Data { get; internal set; }
        public string DataAsText => Data == null ? null : Encoding.UTF8.GetString(Data);
        public bool IsStreamingFinished { get; internal set; }

        // The body decoded as an image.
        public UnityEngine.Texture2D DataAsTexture2D
        {
            get
            {
                if (Data == null) return null;
                var texture = new UnityEngine.Texture2D(0, 0);
                UnityEngine.ImageConversion.LoadImage(texture, Data);
                return texture;
            }
        }

        readonly List<byte[]> fragments = new List<byte[]>();

        internal HTTPResponse(HTTPRequest request, HttpResponseMessage msg)
        {
            baseRequest = request;
            VersionMajor = msg.Version.Major;
            VersionMinor = Math.Max(0, msg.Version.Minor);
            StatusCode = (int)msg.StatusCode;
            Message = msg.ReasonPhrase;
            foreach (var h in msg.Headers.Concat(msg.Content.Headers))
                Headers[h.Key] = h.Value.ToList();
        }

        public string GetFirstHeaderValue(string name) =>
            Headers.TryGetValue(name, out var values) && values.Count > 0 ? values[0] : null;

        public bool HasHeaderWithValue(string headerName, string value) =>
            Headers.TryGetValue(headerName, out var values)
            && values.Any(v => v.Split(',').Any(p => string.Equals(p.Trim(), value, StringComparison.OrdinalIgnoreCase)));

        internal void AddFragment(byte[] fragment)
        {
            lock (fragments) fragments.Add(fragment);
        }

        // Hands over the fragments received since the last call.
        public List<byte[]> GetStreamedFragments()
        {
            lock (fragments)
            {
                // With no new fragments this gives an empty list, whereas Best HTTP gives null.
                var result = new List<byte[]>(fragments);
                fragments.Clear();
                return result;
            }
        }

        /// <summary>
        /// Dispose does nothing in this stub, while Best HTTP's response releases its stream and
        /// buffers.
        /// </summary>
        public void Dispose() { }
    }
}
