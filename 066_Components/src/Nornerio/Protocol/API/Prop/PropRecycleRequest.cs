using System;
using Nornerio.CoreData.Prop;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.PullAPI;
using Nornerio.Protocol.ResponseProtocol;
using Zalnotia;

namespace Nornerio.Protocol.API.Prop
{
    /// <summary>
    /// Recycles a prop; the answer is the prop with the keys of body.
    /// </summary>
    public class PropRecycleRequest : APullRequest, ITypedDataResponse<Property>
    {
        public PropRecycleRequest(Uri requestUri, Guid propId, PropActionContext propActionContext, Edn.EVector body, string token, AcceptType acceptType)
            : base(requestUri, Edn.Kw("prop", "recycle") as Edn.EKeyword, propActionContext.ToArgs(propId), body, token, acceptType)
        {
        }
    }
}
