/*
 * Makes a pull request named by the "prop"/"transfer" keyword. Its argument map holds the prop id
 * as an EDN UUID, and it passes on the pull body, token and accept type; the answer is read as
 * Property.
 */
using System;
using Nornerio.CoreData.Prop;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.PullAPI;
using Nornerio.Protocol.ResponseProtocol;
using Zalnotia;

namespace Nornerio.Protocol.API.Prop
{
    /// <summary>
    /// Starts giving a prop away; the answer is the prop.
    /// </summary>
    public class PropTransferRequest : APullRequest, ITypedDataResponse<Property>
    {
        public PropTransferRequest(Uri requestUri, Guid propId, Edn.EVector body, string token, AcceptType acceptType)
            : base(requestUri, Edn.Kw("prop", "transfer") as Edn.EKeyword, Edn.MapOf(Tuple.Create(Edn.Kw("prop", "id"), Edn.NewEUuid(propId))) as Edn.EMap, body, token, acceptType)
        {
        }
    }
}
