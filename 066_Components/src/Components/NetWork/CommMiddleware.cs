/*
 * Runs the common request pipeline for pull and RESTful protocol requests. StandardRequire
 * converts the typed request into an IHttpRequest, applies the timeout and gzip settings and sends
 * it through Require. It then validates the response against the original request object and
 * parses the body with the parser chosen by its accept type. Require picks the transport:
 * local-scheme URIs go to the local prop proxy, and everything else goes to BestHttpProxy, with or
 * without throttling depending on a dynamic config flag. The shared timeout presets are also
 * defined here.
 */
using System;
using System.Threading.Tasks;
using Components.Parsers.Json;
using Nornerio.Bamboo.Debug;
using Nornerio.Bamboo.Parsers.EdnParser;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.PullAPI;
using Nornerio.Protocol.ResponseProtocol;
using Nornerio.Protocol.RestfulAPI;
using Nornerio.UI;

namespace Components.Network
{
    public static class  CommMiddleware
    {
        public static async Task<TData> StandardRequire<TData>
        (this IResponseType<TData> req, HttpTimeoutOption timeoutOption = null, long minGzipSize = -1)
        {
            IHttpRequest request;
            // Only IPullRequest and IRestfulRequest can be converted; if a request implements
            // both, the pull path wins because it is checked first.
            switch (req)
            {
                case IPullRequest pullRequest:
                    request = PullRequestConverter.ToHttpRequest(pullRequest);
                    break;
                case IRestfulRequest restfulRequest:
                    request = RestfulRequestConverter.ToHttpRequest(restfulRequest);
                    break;
                default:
                    throw new Exception(
                        $"Can't convert {req.GetType()} to IHttpRequest");
            }

            var processedRequest = LogRequest(request, req)
                .ResetTimeoutOption(timeoutOption)
                .SetContentEncodingGzip(minGzipSize);
            // Validation runs before parsing, so an error response throws from ValidateWithRequest
            // and is never handed to the parser.
            var resp = await Require(processedRequest);
            return LogResponse(resp, req)
                .ValidateWithRequest(req)
                .ParseWithRequest(req);
        }

        /// <summary>
        /// Differs from StandardRequire in that the body is always parsed straight into TData with
        /// the parser for the request's AcceptType, without checking the IDynamicDataResponse or
        /// ITypedDataResponse interfaces.
        /// </summary>
        public static async Task<TData> StandardRequireWithType<TData>
            (this IPullRequest req, HttpTimeoutOption timeoutOption, long minGzipSize = -1)
        {
            var prAcceptType = PullRequestConverter
                .ToHttpRequest(req)
                .LogRequest(req)
                .ResetTimeoutOption(timeoutOption)
                .SetContentEncodingGzip(minGzipSize);
            var retResp = LogResponse(await Require(prAcceptType), req).ValidateWithRequest(req);
            return retResp.ParseWithType<TData>(GetParser(req.AcceptType));
        }

        public static Task<IHttpResponse> Require(this IHttpRequest request)
        {
            if (request.Uri.Scheme == "local")
            {
                return PropSystem.LocalPropHttpProxy.RequestDelegate(request);
            }
            // When the "http-reuse" / "enable" config value is false, requests bypass the shared
            // throttle.
            if (!App.database.DynamicConfig.GetIn<bool>("http-reuse","enable"))
            {
                return BestHttpProxy.RequestDelegate(request);
            }
            return BestHttpProxy.RequestWithThrottleEnabled(request);
        }
        
        /// <summary>
        /// The three presets share the same first value of 3 s and differ only in the second: 8, 5
        /// and 3 s. ShortTimeout is the fallback that BestHttpProxy uses when a request has no
        /// timeout option.
        /// </summary>
        public static readonly HttpTimeoutOption HugeTimeout = new HttpTimeoutOption(TimeSpan.FromSeconds(3), TimeSpan.FromSeconds(8));
        public static readonly HttpTimeoutOption LongTimeout = new HttpTimeoutOption(TimeSpan.FromSeconds(3), TimeSpan.FromSeconds(5));
        public static readonly HttpTimeoutOption ShortTimeout = new HttpTimeoutOption(TimeSpan.FromSeconds(3), TimeSpan.FromSeconds(3));

        /// <summary>
        /// Currently a pass-through that returns the request unchanged; it only fills a slot in the
        /// pipeline chain.
        /// </summary>
        static IHttpRequest LogRequest(this IHttpRequest request, object rawRequest)
        {
            return request;
        }

        static IHttpResponse LogResponse(this IHttpResponse response, object rawRequest)
        {
            return response;
        }

        /// <summary>
        /// Decodes the bytes as UTF-8 and caps the text at 10000 characters; for example, a
        /// 25000-character body returns its first 10000.
        /// </summary>
        static string SafeStr(byte[] bytes)
        {
            var txt = System.Text.Encoding.UTF8.GetString(bytes);
            if (txt.Length > 10000)
            {
                return txt.Substring(0, 10000);
            }

            return txt;
        }

        static IHttpResponse ValidateWithRequest(this IHttpResponse resp, object request)
        {
            Exception err = null;
            // Case order matters: a request implementing IHttpResponseValidator is validated by
            // itself even if it is also a pull request. Pull requests with no validator get a
            // status-code check. All other requests pass through unchecked.
            switch (request)
            {
                case IHttpResponseValidator vr:
                    err = vr.Validate(resp);
                    break;
                case IHttpResponseValidatorWithParser vrp:
                    err = vrp.Validate(resp, Components.Parsers.Json.JsonSmartParser.Parser);
                    break;
                case IPullRequest _:
                    err = ErrorRespException.BuildWhenStatusCodeNot200(resp, Components.Parsers.Json.JsonSmartParser.Parser);
                    break;
            }
            if (err != null)
            {
                throw err;
            }

            return resp;
        }

        static T ParseWithRequest<T>(this IHttpResponse resp, IResponseType<T> request)
        {
            // The parser comes from the request's accept type, which defaults to JSON for types
            // that carry none.
            var parser = request.GetAcceptType().GetParser();
            switch (request)
            {
                case IDynamicDataResponse<T> dreq:
                    // Dynamic responses get the raw UTF-8 text and do their own parsing with the
                    // chosen parser.
                    var txt = System.Text.Encoding.UTF8.GetString(resp.GetContent());
                    return dreq.Parse(parser, txt);
                case ITypedDataResponse<T> _:
                    return resp.ParseWithType<T>(parser);
                default:
                    throw new ArgumentOutOfRangeException(nameof(request),
                        $"Don't know how to parse {request.GetType()}");
            }
        }

        static T ParseWithType<T>(this IHttpResponse resp, IParser parser)
        {
            var txt = System.Text.Encoding.UTF8.GetString(resp.GetContent());
            if (!parser.TryParse<T>(txt, out var r))
            {
                // An empty body and unparsable text throw different messages, so the two cases can
                // be told apart in logs.
                if (txt == string.Empty)
                {
                    throw new InvalidCastException("空数据返回");
                }

                throw new InvalidCastException("通信数据解析异常");
            }

            return r;
        }


        /// <summary>
        /// Any object that is neither a pull nor a RESTful request is treated as JSON.
        /// </summary>
        static AcceptType GetAcceptType(this object request)
        {
            switch (request)
            {
                case IPullRequest pullRequest:
                    return pullRequest.AcceptType;
                case IRestfulRequest restfulRequest:
                    return restfulRequest.AcceptType;
            }

            return AcceptType.Json;
        }

        static IParser GetParser(this AcceptType type)
        {
            switch (type)
            {
                case AcceptType.Json:
                    return JsonSmartParser.Parser;
                case AcceptType.Edn:
                    // EDN gets a new parser on each call, while JSON reuses one shared parser
                    // instance.
                    return new Parser();
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
