/*
 * Binds the on-heartbeat-reconnect var to a HeartbeatReconnectFn and records its doc, source
 * location and argument list as var metadata.
 */
using clojure.lang;

namespace nornerio.data_sync.effect.connection.heartbeat
{
    
    public static class ws_expr_8
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.data-sync.effect.connection.heartbeat.ws", "on-heartbeat-reconnect");
            // ws_expr_10 captures this root into the system map's :event-fns, so this binding has
            // to exist before that runs.
            v.bindRoot(new HeartbeatReconnectFn());

            // Mirrors the keys HeartbeatReconnectFn.invoke reads: f-get-sync-conn from the
            // environment, and conn, next-delay, from-req and from-effect from the event
            // arguments. The metadata is not used to enforce them.
            IPersistentVector arglist = RT.vector(
                RT.mapUniqueKeys(
                    Keyword.intern(null, "keys"),
                    RT.vector(Symbol.intern(null, "f-get-sync-conn"))),
                RT.mapUniqueKeys(
                    Keyword.intern(null, "keys"),
                    RT.vector(Symbol.intern(null, "conn"), Symbol.intern(null, "next-delay"), Symbol.intern(null, "from-req"), Symbol.intern(null, "from-effect"))));

            // This gives the source location within the Clojure file, for tooling; no code here
            // reads it.
            IPersistentMap sourceSpan = RT.mapUniqueKeys(
                Keyword.intern(null, "start-line"), (object)120,
                Keyword.intern(null, "start-column"), (object)2,
                Keyword.intern(null, "end-line"), (object)127,
                Keyword.intern(null, "end-column"), (object)78);

            v.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"), PersistentList.create(new object[] { arglist }),
                Keyword.intern(null, "doc"), "开始重连。发起订阅副作用，清除心跳和重连状态",
                Keyword.intern(null, "source-span"), sourceSpan,
                Keyword.intern(null, "column"), (object)2,
                Keyword.intern(null, "line"), (object)120,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/effect/connection/heartbeat/ws.clj"));
        }
    }
    
}
