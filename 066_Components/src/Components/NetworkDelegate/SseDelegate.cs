/*
 * Opens a server-sent-events stream described by a request map and bridges it to functions
 * supplied by the caller. Each message goes to fEvent, each error goes to fExp as an
 * ExceptionInfo, and each connection state change is dispatched as an event into the app's Clojure
 * system. invoke returns the result of the client's fluent setter chain.
 */
using BestHTTP;
using clojure.lang;
using Components.ServerEvent;
using GameBase.Http;
using Nornerio.ClojureTool;
using Keyword = clojure.lang.Keyword;

namespace Components.NetworkDelegate
{
    public class SSEDelegate : AFn
    {
        private static readonly Keyword KeyUrl = Clj.Keyword("url");
        private static readonly Keyword KeyMethod = Clj.Keyword("method");
        private static readonly Keyword KeyAccept = Clj.Keyword("accept");

        private static readonly Keyword KeyOauthToken = Clj.Keyword("oauth-token");

        public override object invoke(object req, object fEvent, object fExp)
        {
            var url = ClojureObjectConverter.CastString(ClojureObjectConverter.Get(req, KeyUrl));
            // Accept is optional here, unlike in the websocket delegate; when it is absent the
            // header builder falls back to ObservableHttp.ednReturnHeader.
            var acceptType = ClojureObjectConverter.Get(req, KeyAccept)?.ToContentAndAcceptType();
            var method = ClojureObjectConverter.CastKeyword(ClojureObjectConverter.Get(req, KeyMethod)).ToMethod();

            var sse = new SseClient(new SseRequest
            {
                Url = url,
                HeartbeatTimeout = System.TimeSpan.FromSeconds(10),
                RequestHeadersBuilder = async () =>
                {
                    var returnHeader = acceptType != null
                        ? new System.Collections.Generic.KeyValuePair<string, string>("Accept", (string)acceptType)
                        : ObservableHttp.ednReturnHeader;
                    // The token is fetched each time the header builder runs, not when invoke is
                    // called.
                    var token = await App.dataUpdater.GetUserTokenAsync();
                    return new System.Collections.Generic.KeyValuePair<string, string>[]
                    {
                        returnHeader,
                        ObservableHttp.GetAuthHeader(token)
                    };
                },
                Method = method,
                CompressResponse = false
            }, false);

            // Errors become ex-info whose message is the error text and whose data is {:error text
            // :exception e}.
            sse.SetMessageProcessor(m => ((IFn)fEvent).invoke(m))
                .SetErrorProcessor((m, e) =>
                    ((IFn)fExp).invoke(new ExceptionInfo(m, Clj.Map(
                        Clj.Keyword("error"), m,
                        Clj.Keyword("exception"), e))));

            return sse.SetConnectionStateChangeWatcher((o, n) =>
                {
                    // State names are lower-cased into keywords under a namespaced event id, so a
                    // state named Open becomes :open.
                    App.CljSystem.Dispatch(Clj.Map(
                        Clj.Keyword("event-id"), Clj.Keyword("event-id", "sse-connection-state-change"),
                        Clj.Keyword("old"), Clj.Keyword(o.ToString().ToLower()),
                        Clj.Keyword("new"), Clj.Keyword(n.ToString().ToLower())));
                })
                .SetLogger(App.logger);
        }
    }
}
