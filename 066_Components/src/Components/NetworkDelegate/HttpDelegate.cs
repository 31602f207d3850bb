/*
 * Turns a Clojure request map into a BestHTTP request, sends it and reports the outcome to
 * functions supplied by the caller. invoke reads every setting from the map, appends query
 * parameters, adds headers, cookies and timeouts, hands the request to BestHttpProxy.Send and
 * returns it at once. When the send callback fires, the request's end state and status code decide
 * the outcome. Each branch calls exactly one of fResp or fExp, and fExp always receives an
 * ExceptionInfo.
 */
using System.Linq;
using BestHTTP;
using BestHTTP.WebSocket;
using clojure.lang;
using Components.ExceptionTrack;
using Components.Network;
using Components.ServerEvent;
using Components.ServerEvent.WebSocket;
using static DebugWrapper;
using GameBase.Http;
using Nornerio.Bamboo.Debug;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Pattern.Clojure;
using Plugins.Utils;
using ViewComponents.Async;
using TimeSpan = System.TimeSpan;
using Uri = System.Uri;
using Keyword = clojure.lang.Keyword;

namespace Components.NetworkDelegate
{
    /// <summary>
    /// Invoked as a three-argument function taking a request map, a success fn and a failure fn;
    /// other arities are left to AFn.
    /// </summary>
    public class HttpDelegate : AFn
    {
        private static readonly Keyword KeyBody = Clj.Keyword("body");
        private static readonly Keyword KeyReason = Clj.Keyword("reason");

        private static readonly Keyword KeyUrl = Clj.Keyword("url");
        private static readonly Keyword KeyMethod = Clj.Keyword("method");

        private static readonly Keyword KeyQuery = Clj.Keyword("query-params");

        private static readonly Keyword KeyContentType = Clj.Keyword("content-type");

        private static readonly Keyword KeyAccept = Clj.Keyword("accept");

        private static readonly Keyword KeyHeaders = Clj.Keyword("headers");
        private static readonly Keyword KeyCookies = Clj.Keyword("cookies");

        private static readonly Keyword KeyOauthToken = Clj.Keyword("oauth-token");

        private static readonly Keyword KeyConnTimeout = Clj.Keyword("connection-timeout");
        private static readonly Keyword KeyReqTimeout = Clj.Keyword("connection-request-timeout");

        /// <summary>
        /// The ex-info data maps built in the completion callback carry the failure reason and the
        /// exception under these keys.
        /// </summary>
        private static readonly Keyword KeyException = Clj.Keyword("exception");

        /// <summary>
        /// :op-id is read only as the context passed when failures are reported as external
        /// exceptions.
        /// </summary>
        private static readonly Keyword KeyOpId = Clj.Keyword("op-id");

        public override object invoke(object req, object fResp, object fExp)
        {
            var url = ClojureObjectConverter.CastString(ClojureObjectConverter.Get(req, KeyUrl));

            var method = ClojureObjectConverter.CastKeyword(ClojureObjectConverter.Get(req, KeyMethod));

            var query = ClojureObjectConverter.CastMap(ClojureObjectConverter.Get(req, KeyQuery)); // Map

            var body = ClojureObjectConverter.CastString(ClojureObjectConverter.Get(req, KeyBody));

            var contentType = ClojureObjectConverter.Get(req, KeyContentType);

            var accept = ClojureObjectConverter.Get(req, KeyAccept);

            var headers = ClojureObjectConverter.CastMap(ClojureObjectConverter.Get(req, KeyHeaders));
            var cookies = ClojureObjectConverter.CastMap(ClojureObjectConverter.Get(req, KeyCookies));
            var token = ClojureObjectConverter.CastString(ClojureObjectConverter.Get(req, KeyOauthToken));

            // Timeouts are in milliseconds and are 10000 when absent; for example
            // :connection-timeout 3000 gives a 3-second ConnectTimeout.
            var connTimeout = ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(req, KeyConnTimeout), 10000L);
            var reqTimeout = ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(req, KeyReqTimeout), 10000L);

            if (query != null && query.count() > 0)
            {
                // Query keys must be keywords and values are URL-encoded. Example: {:a 1 :b
                // "x"} appends "?a=1&b=x".
                url += "?" + string.Join("&", query.Cast<IMapEntry>().Select(kv =>
                    $"{ClojureObjectConverter.CastKeyword(kv.key()).Name}={Uri.EscapeDataString(kv.val()?.ToString() ?? string.Empty)}"));
            }

            // ToMethod throws for anything but :get, :post, :put or :delete, so an unsupported
            // method fails inside invoke before anything is sent.
            var request = new HTTPRequest(new Uri(url), method.ToMethod());
            if (body != null) request.RawData = System.Text.Encoding.UTF8.GetBytes(body);
            if (headers != null)
            {
                foreach (IMapEntry entry in headers)
                {
                    request.AddHeader(entry.key().ToString(), entry.val().ToString());
                }
            }

            // These headers are added after the :headers entries; a keyword such as :json becomes
            // application/json, and a string is used as is.
            if (contentType != null) request.AddHeader("Content-Type", contentType.ToContentAndAcceptType());
            if (accept != null) request.AddHeader("Accept", accept.ToContentAndAcceptType());
            if (token != null) request.AddHeader("authorization", "Bearer " + token);

            if (cookies != null)
            {
                foreach (IMapEntry entry in cookies)
                {
                    request.Cookies.Add(new BestHTTP.Cookies.Cookie(entry.key().ToString(), entry.val().ToString()));
                }
            }


            // Cookie handling is switched on only when a :cookies map was supplied.
            request.IsCookiesEnabled = cookies != null;
            request.ConnectTimeout = TimeSpan.FromMilliseconds(connTimeout);
            request.Timeout = TimeSpan.FromMilliseconds(reqTimeout);

            BestHttpProxy.Send(request, (originalRequest, response) =>
            {
                // A null response gives status -1, which can never take the success branch.
                var status = response?.StatusCode ?? -1;
                
                IPersistentMap partResp = null;
                // The success and bad-response callbacks both get {:status s :body text}, with the
                // body decoded as UTF-8 or nil when there is no data; if building the map throws,
                // the error is only logged and partResp stays null.
                try
                {
                    var bytes = response?.Data;
                    var bytesStr = bytes != null ? System.Text.Encoding.UTF8.GetString(bytes) : null;

                    partResp = Clj.Map(Clj.Keyword("status"), status, Clj.Keyword("body"), bytesStr);
                }
                catch (System.Exception e)
                {
                    e.LogException();
                }


                switch (originalRequest.State)
                {
                    case HTTPRequestStates.Finished:

                        // Only 200 counts as success: a finished 201, 204 or 404 goes to fExp as
                        // ex-info "bad-response" carrying the same map.
                        if (status == 200)
                            ((IFn)fResp).invoke(partResp);
                        else
                            ((IFn)fExp).invoke(new ExceptionInfo("bad-response", partResp));
                        break;
                    // Abort and both timeout states build a fresh exception, pass it to fExp under
                    // {:reason ... :exception ...}, and then report it with :op-id as context.
                    case HTTPRequestStates.Aborted:
                        var aex = new System.Exception("Aborted");
                        var amap = Clj.Map(KeyReason, Clj.Keyword("aborted"), KeyException, aex);
                        ((IFn)fExp).invoke(new ExceptionInfo("http-error", amap));
                        aex.HandledAsExternalException(ClojureObjectConverter.Get(req, KeyOpId));
                        break;
                    // A connect timeout and a whole-request timeout are told apart by the
                    // :connection-timeout and :request-timeout reasons.
                    case HTTPRequestStates.ConnectionTimedOut:

                        var tex = new Nornerio.Protocol.HTTP.NetworkException(Nornerio.Protocol.HTTP.NetworkError.Unknown, "HTTP连接超时");
                        var tmap = Clj.Map(KeyReason, Clj.Keyword("connection-timeout"), KeyException, tex);
                        ((IFn)fExp).invoke(new ExceptionInfo("http-error", tmap));
                        tex.HandledAsExternalException(ClojureObjectConverter.Get(req, KeyOpId));
                        break;
                    case HTTPRequestStates.TimedOut:
                        var to = new Nornerio.Protocol.HTTP.NetworkException(Nornerio.Protocol.HTTP.NetworkError.Unknown, "HTTP请求超时");
                        var map = Clj.Map(KeyReason, Clj.Keyword("request-timeout"), KeyException, to);
                        ((IFn)fExp).invoke(new ExceptionInfo("http-error", map));
                        to.HandledAsExternalException(ClojureObjectConverter.Get(req, KeyOpId));
                        break;
                    // Any other end state forwards the request's own Exception and adds the
                    // state's name under :state.
                    default:
                        var ex = originalRequest.Exception;
                        var m = Clj.Map(
                            KeyReason, Clj.Keyword("unknown-exception"), Clj.Keyword("state"),
                            originalRequest.State.ToString(), KeyException, ex);
                        ((IFn)fExp).invoke(new ExceptionInfo("http-error", m));
                        ex.HandledAsExternalException(context: ClojureObjectConverter.Get(req, KeyOpId));
                        break;
                }
            }, true);

            // Returned before the request completes; outcomes arrive only through the callbacks.
            return request;
        }
    }
}
