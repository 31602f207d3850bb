using System;
using System.Collections.Generic;
using System.Linq;
using Nornerio.Protocol.HTTP;
using Zalnotia;

namespace Nornerio.Protocol.PullAPI
{
    /// <summary>
    /// Several pulls in one post; the answer is the vector of their answers, in order.
    /// </summary>
    public class BatchRequest : IPullRequest
    {
        public Uri Uri { get; }
        public Edn Body { get; }
        public string Token { get; }
        public AcceptType AcceptType { get; }

        public BatchRequest(Uri uri, IEnumerable<IPullRequest> requests, string token, AcceptType acceptType)
        {
            Uri = uri;
            Token = token;
            AcceptType = acceptType;
            Body = Edn.MapOf(
                Tuple.Create(Edn.Kw("op", "name"), Edn.Kw("op", "batch")),
                Tuple.Create(Edn.Kw("batch", "ops"), Edn.VecOf(requests.Select(r => r.Body).ToArray())));
        }
    }
}
