/*
 * Binds the on-heartbeat-timeout var to a ReconnectTimerHandler instance and sets its metadata:
 * doc, source location, and an arglists entry that describes two destructured map arguments.
 */
using clojure.lang;

namespace nornerio.data_sync.effect.connection.heartbeat
{
    
    public static class ws_expr_7
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.data-sync.effect.connection.heartbeat.ws", "on-heartbeat-timeout");
            // A fresh handler object becomes the var's root. ws_expr_10 reads this root when it
            // builds the system map, so this must run first.
            v.bindRoot(new ReconnectTimerHandler());

            // Describes one arity: an environment map with keys f-get-sync-conn, f-real-time and
            // db-kv, and an event-argument map with conn, from-req, from-effect and
            // heartbeat-config. This is descriptive metadata and is not checked at call time.
            IPersistentVector arglist = RT.vector(
                RT.mapUniqueKeys(
                    Keyword.intern(null, "keys"),
                    RT.vector(Symbol.intern(null, "f-get-sync-conn"), Symbol.intern(null, "f-real-time"), Symbol.intern(null, "db-kv"))),
                RT.mapUniqueKeys(
                    Keyword.intern(null, "keys"),
                    RT.vector(Symbol.intern(null, "conn"), Symbol.intern(null, "from-req"), Symbol.intern(null, "from-effect"), Symbol.intern(null, "heartbeat-config"))));

            IPersistentMap sourceSpan = RT.mapUniqueKeys(
                Keyword.intern(null, "start-line"), (object)105,
                Keyword.intern(null, "start-column"), (object)2,
                Keyword.intern(null, "end-line"), (object)118,
                Keyword.intern(null, "end-column"), (object)60);

            v.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"), PersistentList.create(new object[] { arglist }),
                Keyword.intern(null, "doc"), "心跳超时，启动重连计时器。",
                Keyword.intern(null, "source-span"), sourceSpan,
                Keyword.intern(null, "column"), (object)2,
                Keyword.intern(null, "line"), (object)105,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/effect/connection/heartbeat/ws.clj"));
        }
    }
    
}
