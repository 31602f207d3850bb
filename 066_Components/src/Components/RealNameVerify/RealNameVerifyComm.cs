/*
 * Sends real-name check and verify requests and turns every outcome into a VerifyResult. Check and
 * Verify build a payload from their operation name, the keys VerifyResult wants back and the
 * request's key-value pairs. InvokeRequest posts it, parses the reply into the matching response
 * type and returns its verifyResult. Failures are reported and converted into results instead of
 * being rethrown.
 */
using System.Threading.Tasks;
using Components.Extend;
using Components.Parsers.Json;
using GameBase.Http;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pattern.Extends;
using UniRx;

namespace Components.RealNameVerify
{
    public static class RealNameVerifyComm
    {
        private const string TAG = "#RealNameVerify#";
        private const string Url = "https://verify-service.example";

        public const string CheckOpName = "real-name-info";
        public const string VerifyOpName = "real-name-auth";

        public static Task<VerifyResult> Check(CheckParams checkParams)
        {
            return InvokeRequest<CheckResp>(Payload.CreateWithNewProtocol(
                CheckOpName, VerifyResult.AllKeysToPull(), checkParams.AsKeyValues()));
        }

        public static Task<VerifyResult> Verify(VerifyParams verifyParams)
        {
            return InvokeRequest<VerifyResp>(Payload.CreateWithNewProtocol(
                VerifyOpName, VerifyResult.AllKeysToPull(), verifyParams.AsKeyValues()));
        }

        private static async Task<VerifyResult> InvokeRequest<T>(string payload)
            where T : IVerifyResult
        {
            try
            {
                // The posted result is mapped through JsonSmartParser.Parse<T> before awaiting, so
                // the await yields the parsed response.
                var httpResponse = await RootTokenComm.PostEdnRequest(Url, payload, true)
                    .Select(JsonSmartParser.Parse<T>);

                var response = httpResponse.verifyResult;

                return response;
            }
            catch (Nornerio.Protocol.ResponseProtocol.ResponseValidationFailedException e)
            {
                var exception = new Nornerio.Protocol.ResponseProtocol.ErrorRespException(e.Response, JsonSmartParser.Parser);

                App.uniReport.Report(new[] { "RealNameVerify", "ResponseInvalid", exception.statusCode.ToString() });
                // A reply that failed validation is treated as a server answer: mustVerify is true
                // unless the error is a server error, and the exception message is passed on.
                return new VerifyResult
                {
                    mustVerify = !exception.HasServerError,
                    message = exception.Message,
                };
            }
            catch (System.Exception e)
            {
                App.uniReport.Report(new[] { "RealNameVerify", "ResponseInvalid", e.GetType().Name });
                // Any other failure, including a parse error, is marked isNetError with all other
                // fields left at their defaults.
                return new VerifyResult
                {
                    isNetError = true
                };
            }
        }
    }
}
