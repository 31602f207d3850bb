using System;
using System.Text;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.SystemContext;
using Nornerio.Protocol.HTTP;

namespace Nornerio.Protocol.ResponseProtocol
{
    /// <summary>
    /// A reply with a status other than 200. resp is the error body the server sent; it is null
    /// when the body is not an error reply, which counts as a server error.
    /// </summary>
    public class ErrorRespException : Exception
    {
        public readonly int statusCode;
        public readonly ErrorResp resp;

        public bool HasServerError => resp == null;

        public ErrorRespException(IHttpResponse response, IParser parser)
            : this(response.GetStatusCode(), ParseResp(response, parser))
        {
        }

        private ErrorRespException(int statusCode, ErrorResp resp)
            : base(resp?.errorTip ?? resp?.errorMsg ?? $"status code: {statusCode}")
        {
            this.statusCode = statusCode;
            this.resp = resp;
        }

        public static Exception BuildWhenStatusCodeNot200(IHttpResponse response, IParser parser)
        {
            return response.GetStatusCode() == 200 ? null : new ErrorRespException(response, parser);
        }

        private static ErrorResp ParseResp(IHttpResponse response, IParser parser)
        {
            var content = response.GetContent();
            if (content == null || content.Length == 0) return null;
            return parser.TryParse(Encoding.UTF8.GetString(content), out ErrorResp resp) ? resp : null;
        }
    }
}
