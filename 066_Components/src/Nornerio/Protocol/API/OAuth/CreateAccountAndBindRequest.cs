/*
 * Sends a "create-account-and-bind" request with the bind data's BindRequestInfo and no token, and
 * reads the answer as BindResult.
 */
using System.Collections.Generic;
using Nornerio.CoreData.Authorization;
using Nornerio.Protocol.ResponseProtocol;
using Nornerio.Protocol.RestfulAPI;

namespace Nornerio.Protocol.API.OAuth
{
    public class CreateAccountAndBindRequest : ARestfulRequest, ITypedDataResponse<BindResult>
    {
        public CreateAccountAndBindRequest(string url, IBindRequest bindRequest)
            : base(url, "create-account-and-bind", bindRequest.BindRequestInfo())
        {
        }
    }
}
