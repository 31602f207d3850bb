/*
 * Optionally gzip-compresses a request body, marks it with a Content-Encoding header, and returns
 * a copy of the request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Nornerio.Protocol.HTTP;

namespace Components.Network 
{
    public static class RequestDelegateWrapper 
    {
        private const string ContentEncodingStr = "Content-Encoding";
        private const string GzipStr = "gzip";

        public static (bool, byte[], KeyValuePair<string, string>[]) GZipData(byte[] data, KeyValuePair<string, string>[] headers, long minGzipSize)
        {
            try
            {
                // A negative minimum disables compression, and a null body never qualifies because
                // its length reads as -1.
                if (minGzipSize >= 0 && (data?.Length ?? -1) >= minGzipSize)
                {
                    // A body that already carries any Content-Encoding header, compared
                    // case-insensitively, is left as it is.
                    if (headers is null || headers.All(kv => !string.Equals(kv.Key, ContentEncodingStr, StringComparison.OrdinalIgnoreCase)))
                    {
                        var gzipData = gzip(data);
                        // The compressed form is kept only if it is smaller; an empty body grows
                        // under gzip and is sent unchanged.
                        if (gzipData.Length < data.Length)
                        {
                            var replaceHeaders = (headers ?? new KeyValuePair<string, string>[0]).Append(new KeyValuePair<string, string>(ContentEncodingStr, GzipStr)).ToArray();
                            return (true, gzipData, replaceHeaders);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DebugWrapper.LogException(e);
            }
            return (false, data, headers);
        }

        static byte[] gzip(byte[] data)
        {
            using var source = new MemoryStream();
            // The gzip stream is disposed before ToArray so that its trailer is written into the
            // buffer.
            using (var gz = new System.IO.Compression.GZipStream(source, System.IO.Compression.CompressionMode.Compress))
            {
                gz.Write(data, 0, data.Length);
            }
            return source.ToArray();
        }

        public static IHttpRequest SetContentEncodingGzip(this IHttpRequest req, long minGzipSize = 0)
        {
            var (success, data, headers) = RequestDelegateWrapper.GZipData(req.Data, req.Headers, minGzipSize);
            // Cookies and timeout carry over; only the body and headers may change.
            return new HttpRequest(req.Uri, req.Method, data, headers, req.Cookies, req.TimeoutOption);
        }
    }
}
