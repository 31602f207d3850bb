using System;
using System.Collections.Generic;

namespace Nornerio.Protocol.HTTP
{
    /// <summary>
    /// One HTTP request as the transports (BestHTTP proxy, local prop proxy) take it.
    /// </summary>
    public interface IHttpRequest
    {
        Uri Uri { get; }
        HttpMethod Method { get; }
        byte[] Data { get; }
        KeyValuePair<string, string>[] Headers { get; }
        KeyValuePair<string, string>[] Cookies { get; }
        /// <summary>
        /// Null: the transport's default.
        /// </summary>
        HttpTimeoutOption TimeoutOption { get; }
    }
}
