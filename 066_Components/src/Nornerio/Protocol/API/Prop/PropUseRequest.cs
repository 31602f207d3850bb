using System;
using Nornerio.CoreData.Prop;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.PullAPI;
using Nornerio.Protocol.ResponseProtocol;
using Zalnotia;

namespace Nornerio.Protocol.API.Prop
{
    /// <summary>
    /// Uses a prop; the answer is the prop with the keys of body.
    /// </summary>
    public class PropUseRequest : APullRequest, ITypedDataResponse<Property>
    {
        public PropUseRequest(Uri requestUri, Guid propId, PropActionContext propActionContext, Edn.EVector body, string token, AcceptType acceptType)
            : base(requestUri, Edn.Kw("prop", "use") as Edn.EKeyword, propActionContext.ToArgs(propId), body, token, acceptType)
        {
        }
    }
}
