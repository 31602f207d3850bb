using System;
using Nornerio.CoreData.Prop;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.PullAPI;
using Nornerio.Protocol.ResponseProtocol;
using Zalnotia;

namespace Nornerio.Protocol.API.Prop
{
    /// <summary>
    /// One entity by its key and id, e.g. [:prop/id #uuid "..."]; the answer is the entity with the keys of body.
    /// </summary>
    public class DataEntityByIdRequest : APullRequest
    {
        public DataEntityByIdRequest(Uri requestUri, Edn.EVector pkAndId, Edn.EVector body, string token, AcceptType acceptType)
            : base(requestUri, Edn.Kw("data", "entity-by-id") as Edn.EKeyword, Edn.MapOf(Tuple.Create(Edn.Kw("entity", "id"), (Edn) pkAndId)) as Edn.EMap, body, token, acceptType)
        {
        }
    }
}
