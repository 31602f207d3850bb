using System;
using Nornerio.CoreData.Prop;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.PullAPI;
using Nornerio.Protocol.ResponseProtocol;
using Zalnotia;

namespace Nornerio.Protocol.API.Prop
{
    /// <summary>
    /// Buys a seed, paid by the trade when there is one; the answer is the new prop.
    /// </summary>
    public class PropBuyRequest : APullRequest, ITypedDataResponse<Property>
    {
        public PropBuyRequest(Uri requestUri, string seedId, Guid? tradeId, Edn.EVector body, string token, AcceptType acceptType)
            : base(requestUri, Edn.Kw("prop", "buy") as Edn.EKeyword,
                  (tradeId == null
                      ? Edn.MapOf(Tuple.Create(Edn.Kw("seed", "id"), Edn.NewEString(seedId)))
                      : Edn.MapOf(Tuple.Create(Edn.Kw("seed", "id"), Edn.NewEString(seedId)),
                          Tuple.Create(Edn.Kw("trade", "id"), Edn.NewEUuid(tradeId.Value)))) as Edn.EMap, body, token, acceptType)
        {
        }
    }
}
