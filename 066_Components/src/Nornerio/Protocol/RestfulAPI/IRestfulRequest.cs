using System;
using System.Collections.Generic;
using Nornerio.Protocol.HTTP;

namespace Nornerio.Protocol.RestfulAPI
{
    /// <summary>
    /// A plain request to a REST endpoint.
    /// </summary>
    public interface IRestfulRequest
    {
        Uri Uri { get; }
        HttpMethod Method { get; }
        byte[] Body { get; }
        KeyValuePair<string, string>[] Headers { get; }
        AcceptType AcceptType { get; }
    }
}
