/*
 * Builds the context map handed to the network service: the HTTP and SSE delegates, a websocket
 * open/send pair, a function that reports whether websockets are enabled, and a telemetry
 * callback. The telemetry callback forwards heartbeat latency and heartbeat timeouts to the
 * app-wide connection watcher.
 */
using clojure.lang;
using Components.ServerEvent;
using Components.ServerEvent.WebSocket;
using static DebugWrapper;
using Nornerio.ClojureTool;
using Keyword = clojure.lang.Keyword;

namespace Components.NetworkDelegate
{
    public class NetworkContext
    {
        /// <summary>
        /// Read through App on each use, so a watcher assigned or replaced later is picked up;
        /// every call on it is null-conditional, which makes telemetry a no-op when none is set.
        /// </summary>
        static ConnWatcher connWatcher => App.WsWatcher;
        
        /// <summary>
        /// 构造 network 服务的上下文环境
        /// </summary>
        /// <returns>上下文环境</returns>
        public static object BuildContext()
        {
            // ----------
            // 配置 websocket
            // ----------
            var enableWs = Clj.Fn(new FFunc<object>(() => ServerEventCommNew.IsEnableWebsocket()));

            // mount conn telemetry callback
            var connTelemetryFn = Clj.Fn(new FFunc<object, object>(HandleConnTelemetry));

            // ----------
            // 配置 network-delegate
            // ----------
            var networkDelegate =
                Clj.Map( // config
                    Clj.Keyword("websocket"),
                    Clj.Map( // network.websocket-delegate
                        Clj.Keyword("open"),
                        Clj.Fn(new FFunc<object, object, object, object, object>(WebsocketDelegate
                            .CreateConnection)),
                        Clj.Keyword("send"),
                        Clj.Fn(new FFunc<object, object, object, object, object>(WebsocketDelegate.SendMessage))
                    )
                );

            // Consumers look up these keys; :f-enable-ws calls IsEnableWebsocket again on each
            // invocation instead of capturing one value, and :network-delegate nests open and send
            // under :websocket.
            return Clj.Map(
                Clj.Keyword("http-delegate"), new HttpDelegate(),
                Clj.Keyword("sse-delegate"), new SSEDelegate(),
                Clj.Keyword("f-enable-ws"), enableWs,
                Clj.Keyword("f-conn-telemetry"), connTelemetryFn,
                Clj.Keyword("network-delegate"), networkDelegate
            );
        }
        
        /// <summary>
        /// Dispatches on :type: :heartbeat-latency passes :latency-ms as a float (0 when absent),
        /// :heartbeat-timeout signals a timeout, and any other type is ignored. Errors are logged
        /// and swallowed and the result is always nil, so telemetry never throws into its caller.
        /// </summary>
        static System.Object HandleConnTelemetry(System.Object telemetry)
        {
            try
            {
                var type = ClojureObjectConverter.Get(telemetry, KwType);

                if (KwHeartbeatLatency.Equals(type))
                {
                    var latencyMs = ClojureObjectConverter.CastFloat(
                        ClojureObjectConverter.Get(telemetry, KwLatencyMs), 0f);
                    connWatcher?.OnHeartbeatLatency(latencyMs);
                }
                else if (KwHeartbeatTimeout.Equals(type))
                {
                    connWatcher?.OnHeartbeatTimeout();
                }
            }
            catch (System.Exception e)
            {
                global::DebugWrapper.LogError("#NetworkContext# conn-telemetry error: " + e.Message);
            }
            return null;
        }
        
        static readonly Keyword KwType = Clj.Keyword("type");
        static readonly Keyword KwLatencyMs = Clj.Keyword("latency-ms");
        static readonly Keyword KwHeartbeatLatency = Clj.Keyword("heartbeat-latency");
        static readonly Keyword KwHeartbeatTimeout = Clj.Keyword("heartbeat-timeout");
    }
}
