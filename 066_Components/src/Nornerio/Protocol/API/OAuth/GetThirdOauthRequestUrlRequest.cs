/*
 * Sends an "oauth-request-url" request with only the provider field, and reads the answer as
 * ThirdOauthUrlResult.
 */
using System.Collections.Generic;
using Nornerio.CoreData.Authorization;
using Nornerio.Protocol.ResponseProtocol;
using Nornerio.Protocol.RestfulAPI;

namespace Nornerio.Protocol.API.OAuth
{
    public class GetThirdOauthRequestUrlRequest : ARestfulRequest, ITypedDataResponse<ThirdOauthUrlResult>
    {
        public GetThirdOauthRequestUrlRequest(string url, ThirdOauthType type)
            : base(url, "oauth-request-url", new Dictionary<string, string> {{"provider", type.ToProvider()}})
        {
        }
    }
}
