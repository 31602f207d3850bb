using clojure.lang;

namespace nornerio.data_sync.sync_source{
/// <summary>
/// (def sync-source ..): the basic websocket. :op-id/register-server-events opens the connection
/// (kept under [:sync-conn :basic-ws]) whose messages are the server's data; :op-id/subscribe-event
/// sends a (:subscribe :batch [..]) pullable over it. Its server is the events host's websocket. Its system map adds :f-curr-ws-conn and
/// :ws-subscription, the events the current connection has subscribed.
/// </summary>
public static class basic_ws_expr_1 {

    static object Fnk(IFn body, IFn deps) {
        return ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(body), null), deps);
    }

    public static void eval() {
        {
            Keyword network = Keyword.intern(null, "network"), websocket = Keyword.intern(null, "websocket"), connId = Keyword.intern(null, "conn-id"),
                basicWs = Keyword.intern(null, "basic-ws"), op = Keyword.intern("network", "op");
            object register = RT.mapUniqueKeys(network, websocket, connId, basicWs, op, Keyword.intern(null, "open"));
            object subscribe = RT.mapUniqueKeys(network, websocket, connId, basicWs, op, Keyword.intern(null, "send"),
                Keyword.intern("pullable", "op-name"), Keyword.intern(null, "subscribe"),
                Keyword.intern("pullable", "full-pull"), RT.vector(Symbol.intern(null, "*")));
            object systemMap = RT.mapUniqueKeys(
                Keyword.intern(null, "f-curr-ws-conn"), Fnk(new WsConnectionFactory(), new DbKvExtractor()),
                Keyword.intern(null, "ws-subscription"), Fnk(new WsSubscriptionsGetter(), new WsConnAndDbKv()));
            Var v = RT.var("nornerio.data-sync.sync-source.basic-ws", "sync-source");
            v.bindRoot(RT.mapUniqueKeys(
                Keyword.intern(null, "support-op"), RT.mapUniqueKeys(Keyword.intern("op-id", "register-server-events"), register, Keyword.intern("op-id", "subscribe-event"), subscribe),
                Keyword.intern(null, "server"), RT.mapUniqueKeys(Keyword.intern("server", "url"), "wss://sse.gamehub.example/ws"),
                Keyword.intern(null, "system-map"), systemMap));
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "The basic websocket sync source: server events and their subscriptions"));
        }
    }
}
}
