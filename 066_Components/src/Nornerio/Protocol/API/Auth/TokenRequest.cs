using Nornerio.CoreData.Authorization;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.Protocol.ResponseProtocol;
using Nornerio.Protocol.RestfulAPI;

namespace Nornerio.Protocol.API.Auth
{
    /// <summary>
    /// Posts the login's own form to the token endpoint; the answer's body is the token.
    /// </summary>
    public class TokenRequest : ARestfulRequest, IDynamicDataResponse<string>
    {
        public TokenRequest(string url, ITokenRequest tokenRequest) : base(url, null, tokenRequest.BuildPostStr())
        {
        }

        public string Parse(IParser parser, string response)
        {
            return response.Trim();
        }
    }
}
