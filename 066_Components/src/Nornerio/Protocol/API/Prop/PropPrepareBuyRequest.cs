using System;
using Nornerio.CoreData.Prop;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.PullAPI;
using Nornerio.Protocol.ResponseProtocol;
using Zalnotia;

namespace Nornerio.Protocol.API.Prop
{
    /// <summary>
    /// Opens a trade for buying a seed; the answer is the trade with tradeKeys.
    /// </summary>
    public class PropPrepareBuyRequest : APullRequest
    {
        public PropPrepareBuyRequest(Uri requestUri, string seedId, Edn.EVector tradeKeys, string token, AcceptType acceptType)
            : base(requestUri, Edn.Kw("prop", "prepare-buy") as Edn.EKeyword, Edn.MapOf(Tuple.Create(Edn.Kw("seed", "id"), Edn.NewEString(seedId))) as Edn.EMap, tradeKeys, token, acceptType)
        {
        }
    }
}
