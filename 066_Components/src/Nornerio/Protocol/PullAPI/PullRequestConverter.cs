using System.Collections.Generic;
using System.Text;
using Nornerio.Protocol.HTTP;

namespace Nornerio.Protocol.PullAPI
{
    public static class PullRequestConverter
    {
        /// <summary>
        /// A POST of the EDN body, with the accept type and, when there is one, the bearer token.
        /// </summary>
        public static IHttpRequest ToHttpRequest(IPullRequest request)
        {
            var headers = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("Content-Type", "application/edn"),
                request.AcceptType.ToHeaderKeyValue(),
            };
            if (request.Token != null)
                headers.Add(new KeyValuePair<string, string>("Authorization", "Bearer " + request.Token));
            return new HttpRequest(request.Uri, HttpMethod.POST, Encoding.UTF8.GetBytes(request.Body.ToString()),
                headers.ToArray(), null, null);
        }
    }
}
