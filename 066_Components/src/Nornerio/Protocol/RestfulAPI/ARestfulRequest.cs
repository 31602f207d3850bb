/*
 * Builds a form POST for a RESTful endpoint. The URI is the base URL joined with a path, and the
 * body is the form text encoded as UTF-8. The headers are the form content type plus an optional
 * bearer token. The pair-list constructor only encodes the form into a string and chains to the
 * string constructor, which does all the building; Method and AcceptType are fixed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nornerio.Protocol.HTTP;

namespace Nornerio.Protocol.RestfulAPI
{
    /// <summary>
    /// A form POST (application/x-www-form-urlencoded) to url/path, answered in JSON.
    /// </summary>
    public abstract class ARestfulRequest : IRestfulRequest
    {
        public Uri Uri { get; }
        public HttpMethod Method => HttpMethod.POST;
        public byte[] Body { get; }
        public KeyValuePair<string, string>[] Headers { get; }
        public AcceptType AcceptType => AcceptType.Json;

        /// <summary>
        /// Pairs whose value is null are dropped, and keys and values are percent-escaped, so
        /// ("a","1 2"), ("b",null), ("c","x") give "a=1%202&amp;c=x". An empty form gives an empty
        /// body, and a null form throws before the string constructor runs.
        /// </summary>
        protected ARestfulRequest(string url, string path, IEnumerable<KeyValuePair<string, string>> form,
            string token = null)
            : this(url, path, string.Join("&", form.Where(kv => kv.Value != null)
                .Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value))), token)
        {
        }

        protected ARestfulRequest(string url, string path, string formBody, string token = null)
        {
            // With a path, trailing slashes on url are trimmed and exactly one slash is added, so
            // a base ending in "api/" plus "login" ends in "api/login". A null path uses url as it
            // is.
            Uri = new Uri(path == null ? url : url.TrimEnd('/') + "/" + path);
            Body = Encoding.UTF8.GetBytes(formBody);
            var headers = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("Content-Type", "application/x-www-form-urlencoded"),
            };
            // The Authorization header is only added for a non-null token; otherwise the request
            // carries the content type alone.
            if (token != null)
                headers.Add(new KeyValuePair<string, string>("Authorization", "Bearer " + token));
            Headers = headers.ToArray();
        }
    }
}
