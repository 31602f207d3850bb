/*
 * Sends an "is-bind-account" request with the bind data's BindRequestInfo and no token, and reads
 * the answer as BindResult.
 */
using System.Collections.Generic;
using Nornerio.CoreData.Authorization;
using Nornerio.Protocol.ResponseProtocol;
using Nornerio.Protocol.RestfulAPI;

namespace Nornerio.Protocol.API.OAuth
{
    public class IsBindAccountRequest : ARestfulRequest, ITypedDataResponse<BindResult>
    {
        public IsBindAccountRequest(string url, IBindRequest bindRequest)
            : base(url, "is-bind-account", bindRequest.BindRequestInfo())
        {
        }
    }
}
