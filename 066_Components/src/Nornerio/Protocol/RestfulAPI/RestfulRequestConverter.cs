/*
 * Turns an IRestfulRequest into a plain HttpRequest, keeping its URI, method, body and headers and
 * appending the pair its AcceptType gives.
 */
using System.Linq;
using Nornerio.Protocol.HTTP;

namespace Nornerio.Protocol.RestfulAPI
{
    public static class RestfulRequestConverter
    {
        public static IHttpRequest ToHttpRequest(IRestfulRequest request)
        {
            // Null headers count as empty, so the accept pair is always present. Cookies and the
            // timeout option are passed as null.
            var headers = (request.Headers ?? new System.Collections.Generic.KeyValuePair<string, string>[0])
                .Append(request.AcceptType.ToHeaderKeyValue()).ToArray();
            return new HttpRequest(request.Uri, request.Method, request.Body, headers, null, null);
        }
    }
}
