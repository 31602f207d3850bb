using System;
using Nornerio.CoreData.Authorization;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.ResponseProtocol;
using Nornerio.Protocol.RestfulAPI;

namespace Nornerio.Protocol.API.Auth
{
    /// <summary>
    /// Posts the login's own form to the token endpoint; the answer's body is the token, and any
    /// other status is the auth service's refusal, its error answer kept as the message.
    /// </summary>
    public class TokenRequest : ARestfulRequest, IDynamicDataResponse<string>, IHttpResponseValidator
    {
        public TokenRequest(string url, ITokenRequest tokenRequest) : base(url, null, tokenRequest.BuildPostStr())
        {
        }

        public string Parse(IParser parser, string response)
        {
            return response.Trim();
        }

        public Exception Validate(IHttpResponse response)
        {
            return response.GetStatusCode() == 200
                ? null
                : new AuthFailedException(ErrorReason.Unknown, response.GetStatusCode(), System.Text.Encoding.UTF8.GetString(response.GetContent()));
        }
    }
}
