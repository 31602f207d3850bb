/*
 * Sends a "bind-third" request with the bind data's BindRequestInfo and the token, and reads the
 * answer as BindResult.
 */
using System.Collections.Generic;
using Nornerio.CoreData.Authorization;
using Nornerio.Protocol.ResponseProtocol;
using Nornerio.Protocol.RestfulAPI;

namespace Nornerio.Protocol.API.OAuth
{
    public class BindThirdRequest : ARestfulRequest, ITypedDataResponse<BindResult>
    {
        public BindThirdRequest(string url, IBindRequest oauthData, string token)
            : base(url, "bind-third", oauthData.BindRequestInfo(), token)
        {
        }
    }
}
