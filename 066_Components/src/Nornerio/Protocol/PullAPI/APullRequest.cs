using System;
using System.Linq;
using Nornerio.Protocol.HTTP;
using Zalnotia;

namespace Nornerio.Protocol.PullAPI
{
    /// <summary>
    /// A pull of one op (resource keyword) with its argument map and pull pattern.
    /// </summary>
    public abstract class APullRequest : IPullRequest
    {
        private static readonly Edn KwOpName = Edn.Kw("op", "name");
        private static readonly Edn KwOpPull = Edn.Kw("op", "pull");

        public Uri Uri { get; }
        public Edn Body { get; }
        public string Token { get; }
        public AcceptType AcceptType { get; }

        protected APullRequest(Uri uri, Edn.EKeyword opName, Edn.EMap args, Edn.EVector pull, string token,
            AcceptType acceptType)
        {
            Uri = uri;
            Token = token;
            AcceptType = acceptType;
            // Arguments go first; :op/name and :op/pull are added when given and not already there.
            var entries = (args?.Item ?? new Tuple<Edn, Edn>[0]).ToList();
            if (opName != null && entries.All(e => !e.Item1.Equals(KwOpName)))
                entries.Add(Tuple.Create(KwOpName, (Edn) opName));
            if (pull != null && entries.All(e => !e.Item1.Equals(KwOpPull)))
                entries.Add(Tuple.Create(KwOpPull, (Edn) pull));
            Body = Edn.MapOf(entries.ToArray());
        }
    }
}
