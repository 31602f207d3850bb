// Stands in for the engine's older web API: UnityEngine.WWW (on top of UnityWebRequest, as in the engine), WWWForm and the
// URL escaping both use (space as '+', reserved and non-ASCII bytes as %XX).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine.Networking;

namespace UnityEngine
{
    internal static class WWWTranscoder
    {
        const string Forbidden = "@&;:<>=?\"'/\\!#%+$,{}|^[]`";

        public static string URLEncode(string s, Encoding e)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                if (b == ' ') sb.Append('+');
                else if (b < 32 || b > 126 || Forbidden.IndexOf((char)b) >= 0) sb.Append('%').Append(b.ToString("X2"));
                else sb.Append((char)b);
            }
            return sb.ToString();
        }

        public static string URLDecode(string s, Encoding e)
        {
            if (s == null) return null;
            var bytes = new List<byte>();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '+') bytes.Add((byte)' ');
                else if (c == '%' && i + 2 < s.Length && Uri.IsHexDigit(s[i + 1]) && Uri.IsHexDigit(s[i + 2])) { bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16)); i += 2; }
                else bytes.AddRange(e.GetBytes(c.ToString()));
            }
            return e.GetString(bytes.ToArray());
        }
    }

    public class WWWForm
    {
        readonly List<byte[]> formData = new List<byte[]>();
        readonly List<string> fieldNames = new List<string>();
        readonly List<string> fileNames = new List<string>();
        readonly List<string> types = new List<string>();
        readonly byte[] boundary = Encoding.ASCII.GetBytes("----UnityFormBoundary" + Guid.NewGuid().ToString("N").Substring(0, 16));
        bool containsFiles;

        public void AddField(string fieldName, string value) => AddField(fieldName, value, Encoding.UTF8);
        public void AddField(string fieldName, string value, Encoding e)
        {
            fieldNames.Add(fieldName); fileNames.Add(null); formData.Add(e.GetBytes(value ?? "")); types.Add("text/plain; charset=\"" + e.WebName + "\"");
        }
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public void AddBinaryData(string fieldName, byte[] contents) => AddBinaryData(fieldName, contents, null, null);
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) => AddBinaryData(fieldName, contents, fileName, null);
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            containsFiles = true;
            fieldNames.Add(fieldName); fileNames.Add(fileName ?? fieldName + ".dat"); formData.Add(contents); types.Add(mimeType ?? "application/octet-stream");
        }

        public Dictionary<string, string> headers
        {
            get
            {
                var h = new Dictionary<string, string>();
                h["Content-Type"] = containsFiles ? "multipart/form-data; boundary=\"" + Encoding.ASCII.GetString(boundary) + "\"" : "application/x-www-form-urlencoded";
                return h;
            }
        }

        public byte[] data
        {
            get
            {
                var ms = new MemoryStream();
                if (!containsFiles)
                {
                    for (int i = 0; i < formData.Count; i++)
                    {
                        if (i > 0) ms.WriteByte((byte)'&');
                        Write(ms, WWWTranscoder.URLEncode(fieldNames[i], Encoding.UTF8) + "=" + WWWTranscoder.URLEncode(Encoding.UTF8.GetString(formData[i]), Encoding.UTF8));
                    }
                    return ms.ToArray();
                }
                string b = Encoding.ASCII.GetString(boundary);
                for (int i = 0; i < formData.Count; i++)
                {
                    Write(ms, "--" + b + "\r\nContent-Type: " + types[i] + "\r\nContent-disposition: form-data; name=\"" + fieldNames[i] + "\"");
                    if (fileNames[i] != null) Write(ms, "; filename=\"" + fileNames[i] + "\"");
                    Write(ms, "\r\n\r\n");
                    ms.Write(formData[i], 0, formData[i].Length);
                    Write(ms, "\r\n");
                }
                Write(ms, "--" + b + "--");
                return ms.ToArray();
            }
        }

        static void Write(Stream s, string text) { byte[] b = Encoding.UTF8.GetBytes(text); s.Write(b, 0, b.Length); }
    }

    [Obsolete("Use UnityWebRequest, a fully featured replacement which is more efficient and has additional features")]
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly UnityWebRequest request;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form?.data, form?.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            request = new UnityWebRequest(url, postData == null ? "GET" : "POST", new DownloadHandlerBuffer(), postData == null ? null : new UploadHandlerRaw(postData) { contentType = "application/x-www-form-urlencoded" });
            if (headers != null)
                foreach (var h in headers)
                {
                    if (h.Key == "Content-Type" && request.uploadHandler != null) request.uploadHandler.contentType = h.Value;
                    else request.SetRequestHeader(h.Key, h.Value);
                }
            request.SendWebRequest();
        }

        public static string EscapeURL(string s) => EscapeURL(s, Encoding.UTF8);
        public static string EscapeURL(string s, Encoding e) => WWWTranscoder.URLEncode(s, e);
        public static string UnEscapeURL(string s) => UnEscapeURL(s, Encoding.UTF8);
        public static string UnEscapeURL(string s, Encoding e) => WWWTranscoder.URLDecode(s, e);

        public override bool keepWaiting => !request.isDone;
        public bool isDone => request.isDone;
        public string url => request.url;
        public float progress { get { float p = request.downloadProgress; return p < 0f ? 0f : p; } }
        public float uploadProgress => request.uploadProgress;
        public int bytesDownloaded => (int)request.downloadedBytes;
        public string error
        {
            get
            {
                if (!request.isDone) return null;
                if (request.result == UnityWebRequest.Result.ConnectionError || request.result == UnityWebRequest.Result.DataProcessingError) return request.error;
                return request.responseCode >= 400 ? request.error.Replace("HTTP/1.1 ", "") : null;
            }
        }
        public Dictionary<string, string> responseHeaders
        {
            get
            {
                var h = request.isDone ? request.GetResponseHeaders() : null;
                if (h == null) return new Dictionary<string, string>();
                var upper = new Dictionary<string, string>();
                foreach (var kv in h) upper[kv.Key.ToUpperInvariant()] = kv.Value;
                if (request.responseCode > 0) upper["STATUS"] = "HTTP/1.1 " + request.responseCode;
                return upper;
            }
        }
        public byte[] bytes => request.isDone ? request.downloadHandler.data : new byte[0];
        public string text => request.isDone ? request.downloadHandler.text : "";
        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(2, 2);
                if (request.isDone) t.LoadImage(bytes);
                return t;
            }
        }
        public void LoadImageIntoTexture(Texture2D texture) { if (request.isDone) texture.LoadImage(bytes); }
        public void Dispose() { request.Abort(); request.Dispose(); }
    }
}
