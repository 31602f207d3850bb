/*
 * Provides the websocket open and send functions used by the network context. CreateConnection
 * disposes any connection passed in and reads the library choice, heartbeat and error-filter
 * settings from :ws-config. It then builds a client, wires its events to fEvent, fExp and the
 * app-wide connection watcher, and starts connecting without waiting. SendMessage sends :body on
 * an existing client and reports success or failure through the same callbacks once the send task
 * ends. An inner exception logger turns client errors into statistics events unless they match a
 * configured filter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BestHTTP;
using BestHTTP.WebSocket;
using Components.Network.Http;
using GameBase.Http;
using Components.ServerEvent;
using Components.ServerEvent.WebSocket;
using Components.Topic.ActionTopic;
using static DebugWrapper;
using Nornerio.Bamboo.Debug;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Pattern.Clojure;
using Plugins.Utils;
using UnityEngine;
using ViewComponents.Async;
using ILogger = Nornerio.Bamboo.Debug.ILogger;
using string_array = System.Array;

namespace Components.NetworkDelegate
{
    public class WebsocketDelegate
    {
        private const string DefaultWsLib = "best-http";

        static ConnWatcher connWatcher => App.WsWatcher;

        public static object CreateConnection(object conn, object req, object fEvent, object fExp)
        {
            var username = ClojureObjectConverter.CastString(ClojureObjectConverter.Get(req, Clj.Keyword("username")));
            var loggerPrefix = $"#websocket# [{username}]";

            // ================== setting logger ==================
            var wsConfig = ClojureObjectConverter.Get(req, Clj.Keyword("ws-config"));
            var libValue = ClojureObjectConverter.Get(wsConfig, Clj.Keyword("lib"));
            // :lib selects the client implementation; absent means best-http, and the same name
            // tags exception reports.
            string wsLib = libValue != null ? ClojureObjectConverter.CastString(libValue) : null;
            var swallowErrors = ClojureObjectConverter.Get(wsConfig, Clj.Keyword("swallow-errors"));
            var logger = new Nornerio.Bamboo.Debug.Logger
            {
                Info = App.logger.Info?.WithPrefix(loggerPrefix),
                Exception = new ExceptionLogger($"websocket,{wsLib ?? DefaultWsLib}",
                    swallowErrors != null ? ClojureMapper.MapTo<string[]>(swallowErrors) : null),
                Warning = App.logger.Warning?.WithPrefix(loggerPrefix),
                Error = App.logger.Error?.WithPrefix(loggerPrefix),
            };


            // ================== setting conn ==================
            (conn as IWebSocketClient)?.Dispose();

            var url = ClojureObjectConverter.CastString(ClojureObjectConverter.Get(req, Clj.Keyword("url")));

            // Heartbeat is used only with :heartbeat {:mode "built-in"}; :interval is in seconds
            // and defaults to 10, so {:mode "built-in" :interval 15} gives a 15-second
            // HeartbeatTimeout, and any other mode leaves it null.
            var heartbeatRoot = ClojureObjectConverter.Get(wsConfig, Clj.Keyword("heartbeat"));
            var heartbeatMode = heartbeatRoot != null
                ? ClojureObjectConverter.Get(heartbeatRoot, Clj.Keyword("mode"))
                : null;
            var heartbeat = heartbeatMode != null ? ClojureObjectConverter.CastString(heartbeatMode) : null;

            var token = ClojureObjectConverter.CastString(ClojureObjectConverter.Get(req, Clj.Keyword("oauth-token")));
            // Unlike in the HTTP delegate, :content-type and :accept are required here, because
            // ToContentAndAcceptType throws on a missing value.
            var contentType = ClojureObjectConverter
                .Get(req, Clj.Keyword("content-type")).ToContentAndAcceptType();
            var acceptType = ClojureObjectConverter.Get(req, Clj.Keyword("accept"))
                .ToContentAndAcceptType();

            // The headers are fixed at creation, and the token captured here is reused every time
            // they are built.
            var connReq =
                new SseRequest()
                {
                    Url = url,
                    RequestHeadersBuilder = () =>
                        Task.FromResult(new[]
                        {
                            new System.Collections.Generic.KeyValuePair<string, string>("Content-Type", contentType),
                            new System.Collections.Generic.KeyValuePair<string, string>("Accept", acceptType),
                            ObservableHttp.GetAuthHeader(token)
                        }),

                    HeartbeatTimeout = heartbeat is "built-in"
                        ? System.TimeSpan.FromSeconds(ClojureObjectConverter.CastFloat(
                            ClojureObjectConverter.Get(heartbeatRoot, Clj.Keyword("interval")), 10))
                        : null
                };

            logger.Info?.Log($"create with lib: {wsLib ?? "best-http(default)"} and heartbeat: {heartbeatRoot}");
            conn = CreateWsClient(wsLib, connReq);
            ((IWebSocketClient)conn).Logger = logger;

            // Telemetry is initialised and all handlers are attached before ConnectAsync, so early
            // connect or message events reach both the caller's functions and the watcher.
            connWatcher?.InitTelemetry(url, wsLib ?? DefaultWsLib);
            ((IWebSocketClient)conn).OnConnected = () => connWatcher?.OnConnected();
            ((IWebSocketClient)conn).OnDisconnected = reason => connWatcher?.OnDisconnected(reason);
            ((IWebSocketClient)conn).OnMessage = str =>
            {
                ClojureObjectConverter.CastFn(fEvent).invoke(str);
                connWatcher?.OnRecv(str);
            }; // event-fn
            ((IWebSocketClient)conn).OnError = e =>
            {
                ClojureObjectConverter.CastFn(fExp).invoke(e);
                connWatcher?.OnError(e.Message, e);
            }; // exception-fn

            ((IWebSocketClient)conn).ConnectAsync();

            connWatcher?.OnCreate(username);
            return conn;
        }

        public static object SendMessage(object conn, object req, object fEvent, object fExp)
        {
            // A conn that is not a client throws instead of going to fExp.
            if (conn is not IWebSocketClient client)
                throw new System.ArgumentException("Connection is not an instance of IWebSocketClient", nameof(conn));

            if (!client.IsValidForComm)
                ClojureObjectConverter.CastFn(fExp)?.invoke(new System.InvalidOperationException(
                    "WebSocket connection is not valid for communication."));
            try
            {
                var body = ClojureObjectConverter.Get(req, Clj.Keyword("body")).ToString();
                // Completion is handled on the Unity context: success calls fEvent with no
                // arguments; on failure the base exception, or an OperationCanceledException when
                // the task carries none, goes to fExp and the watcher.
                client.SendAsync(body).ContinueWithUnityContext(t =>
                {
                    if (t.IsCompletedSuccessfully) ClojureObjectConverter.CastFn(fEvent)?.invoke();
                    else
                    {
                        var ex = t.Exception?.GetBaseException()
                                 ?? new System.OperationCanceledException("WebSocket send was cancelled.");
                        ClojureObjectConverter.CastFn(fExp)?.invoke(ex);
                        connWatcher?.OnError(ex.Message, ex);
                    }
                });
                // The message is recorded as sent once the send starts, before it completes.
                connWatcher?.OnSend(body);
            }
            catch (System.Exception e)
            {
                // Synchronous failures, such as a throwing SendAsync, are reported the same way as
                // failed sends, and conn is still returned.
                ClojureObjectConverter.CastFn(fExp)?.invoke(e);
                connWatcher?.OnError(e.Message, e);
            }

            return conn;
        }

        private static IWebSocketClient CreateWsClient(string lib, SseRequest req)
        {
            // "best-http" and "mono" each pick a client; null or any other name falls back to
            // best-http through one recursive call.
            return lib switch
            {
                DefaultWsLib => new BestWebSocketClient(req),
                "mono" => new WebSocketClient(req),
                _ => CreateWsClient(DefaultWsLib, req)
            };
        }

        private class ExceptionLogger: IExceptionLogger
        {
            private readonly string _prefix;
            private readonly string[] _swallows;

            public ExceptionLogger(string prefix, params string[] swallows)
            {
                _prefix = prefix;
                // A null filter list becomes empty, so nothing is swallowed.
                _swallows = swallows ?? string_array.Empty<string>();
            }
            
            /// <summary>
            /// In the editor every exception is logged directly and the filter is skipped.
            /// Elsewhere the text is built as prefix,type,message, for example
            /// "websocket,mono,IOException,Broken pipe", and it is dropped if it contains any
            /// configured swallow string; otherwise it is published as a statistics event.
            /// </summary>
            public void Log(System.Exception exception)
            {
                if (FeatureConfig.IsInEditor)
                {
                    exception.LogException();
                    return;
                }
                    
                var content = $"{_prefix},{exception.GetType().Name},{exception.Message}";
                if (_swallows.Any(swallow => content.Contains(swallow)))
                    return;
                        
                App.Topics.Publish(new ActionStatisticsEventTopic(content));
            }
        }
    }
}
