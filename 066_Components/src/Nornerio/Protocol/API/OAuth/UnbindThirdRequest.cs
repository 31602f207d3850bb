/*
 * Sends an "unbind-third" request with UnbindRequestInfo rather than BindRequestInfo, adds the
 * token, and reads the answer as UnbindResult.
 */
using System.Collections.Generic;
using Nornerio.CoreData.Authorization;
using Nornerio.Protocol.ResponseProtocol;
using Nornerio.Protocol.RestfulAPI;

namespace Nornerio.Protocol.API.OAuth
{
    public class UnbindThirdRequest : ARestfulRequest, ITypedDataResponse<UnbindResult>
    {
        public UnbindThirdRequest(string url, IBindRequest oauthData, string token)
            : base(url, "unbind-third", oauthData.UnbindRequestInfo(), token)
        {
        }
    }
}
