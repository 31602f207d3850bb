/*
 * Sends an "is-bind-third" request with the username and provider fields and the token, and reads
 * the answer as BindResult.
 */
using System.Collections.Generic;
using Nornerio.CoreData.Authorization;
using Nornerio.Protocol.ResponseProtocol;
using Nornerio.Protocol.RestfulAPI;

namespace Nornerio.Protocol.API.OAuth
{
    public class IsBindThirdRequest : ARestfulRequest, ITypedDataResponse<BindResult>
    {
        public IsBindThirdRequest(string url, string username, ThirdOauthType type, string token)
            : base(url, "is-bind-third", new Dictionary<string, string> {{"username", username}, {"provider", type.ToProvider()}}, token)
        {
        }
    }
}
