/*
 * Sends an "oauth-data" request with the provider, code and app fields. It keeps the OAuth type
 * and app type so that Parse can pass them to OauthDataHelper along with the response text.
 */
using System.Collections.Generic;
using Nornerio.CoreData.Authorization;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Pattern.Extends.Authorization;
using Nornerio.Protocol.ResponseProtocol;
using Nornerio.Protocol.RestfulAPI;

namespace Nornerio.Protocol.API.OAuth
{
    /// <summary>
    /// Trades a third party's authorization code for its OAuth data.
    /// </summary>
    public class GetThirdOauthDataRequest : ARestfulRequest, IDynamicDataResponse<IOauthData>
    {
        private readonly ThirdOauthType _type;
        private readonly ThirdOauthAppType _appType;

        public GetThirdOauthDataRequest(string url, ThirdOauthType type, string authCode, ThirdOauthAppType appType)
            : base(url, "oauth-data", new Dictionary<string, string>
            {
                {"provider", type.ToProvider()}, {"code", authCode}, {"app", appType.GetBindName()}
            })
        {
            _type = type;
            _appType = appType;
        }

        /// <summary>
        /// The parser has to be an IJsonParser; any other parser makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public IOauthData Parse(IParser parser, string response)
        {
            return OauthDataHelper.Parse((IJsonParser) parser, _type, response, _appType);
        }
    }
}
