/*
 * Sends a "send-sms-verify-code" request with the number under the "phone-number" key, and reads
 * the answer as OauthResult.
 */
using System.Collections.Generic;
using Nornerio.CoreData.Authorization;
using Nornerio.Protocol.ResponseProtocol;
using Nornerio.Protocol.RestfulAPI;

namespace Nornerio.Protocol.API.OAuth
{
    public class SendSmsVerifyCodeRequest : ARestfulRequest, ITypedDataResponse<OauthResult>
    {
        public SendSmsVerifyCodeRequest(string url, string boundPhone)
            : base(url, "send-sms-verify-code", new Dictionary<string, string> {{"phone-number", boundPhone}})
        {
        }
    }
}
