using System;
using Nornerio.CoreData.Prop;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.PullAPI;
using Nornerio.Protocol.ResponseProtocol;
using Zalnotia;

namespace Nornerio.Protocol.API.Prop
{
    /// <summary>
    /// The usable props of a user (the token's user when username is null).
    /// </summary>
    public class PropUseableRequest : APullRequest, ITypedDataResponse<Property[]>
    {
        public PropUseableRequest(Uri requestUri, string username, Edn.EVector instruction, string token, AcceptType acceptType)
            : base(requestUri, Edn.Kw("prop", "useable") as Edn.EKeyword,
                  username == null ? null : Edn.MapOf(Tuple.Create(Edn.Kw("user", "name"), Edn.NewEString(username))) as Edn.EMap, instruction, token, acceptType)
        {
        }
    }
}
