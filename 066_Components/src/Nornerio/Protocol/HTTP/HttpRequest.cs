/*
 * Holds one HTTP request in get-only properties and can copy it with a different timeout. The
 * constructor stores each argument as given, except that null headers become an empty array, so
 * Headers is never null. Data, cookies and the timeout option may stay null. ResetTimeoutOption
 * works on any IHttpRequest by passing its fields to a new HttpRequest.
 */
using System;
using System.Collections.Generic;

namespace Nornerio.Protocol.HTTP
{
    public class HttpRequest : IHttpRequest
    {
        public Uri Uri { get; }
        public HttpMethod Method { get; }
        public byte[] Data { get; }
        public KeyValuePair<string, string>[] Headers { get; }
        public KeyValuePair<string, string>[] Cookies { get; }
        public HttpTimeoutOption TimeoutOption { get; }

        public HttpRequest(Uri uri, HttpMethod method, byte[] data, KeyValuePair<string, string>[] headers,
            KeyValuePair<string, string>[] cookies, HttpTimeoutOption timeoutOption)
        {
            Uri = uri;
            Method = method;
            Data = data;
            Headers = headers ?? new KeyValuePair<string, string>[0];
            Cookies = cookies;
            TimeoutOption = timeoutOption;
        }
    }

    public static class HttpRequestExt
    {
        /// <summary>
        /// The same request with another timeout option.
        /// </summary>
        public static IHttpRequest ResetTimeoutOption(this IHttpRequest req, HttpTimeoutOption timeoutOption)
        {
            // The copy keeps req's Data and Cookies arrays, and its Headers array unless that is
            // null, by reference, so editing an element of one shows in both requests.
            return new HttpRequest(req.Uri, req.Method, req.Data, req.Headers, req.Cookies, timeoutOption);
        }
    }
}
