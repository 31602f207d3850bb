using System;
using Nornerio.Protocol.HTTP;

namespace Nornerio.Protocol.ResponseProtocol
{
    /// <summary>
    /// A response the request does not accept, kept whole for the handlers.
    /// </summary>
    public class ResponseValidationFailedException : Exception
    {
        public readonly IHttpResponse Response;

        public ResponseValidationFailedException(IHttpResponse response)
            : base($"response validation failed, status code: {response.GetStatusCode()}")
        {
            Response = response;
        }

        public static Exception BuildWhenStatusCodeNot200(IHttpResponse response)
        {
            return response.GetStatusCode() == 200 ? null : new ResponseValidationFailedException(response);
        }
    }
}
