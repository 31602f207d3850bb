using System;
using Nornerio.CoreData.Prop;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.PullAPI;
using Nornerio.Protocol.ResponseProtocol;
using Zalnotia;

namespace Nornerio.Protocol.API.Prop
{
    /// <summary>
    /// Makes a prop of a seed for a user; the answer is the prop.
    /// </summary>
    public class PropGenerateRequest : APullRequest, ITypedDataResponse<Property>
    {
        public PropGenerateRequest(Uri requestUri, string username, string seedId, Edn.EVector body, string token, AcceptType acceptType)
            : base(requestUri, Edn.Kw("prop", "generate") as Edn.EKeyword, Edn.MapOf(Tuple.Create(Edn.Kw("user", "name"), Edn.NewEString(username)), Tuple.Create(Edn.Kw("seed", "id"), Edn.NewEString(seedId))) as Edn.EMap, body, token, acceptType)
        {
        }
    }
}
