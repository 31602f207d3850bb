/*
 * Binds the conn-telemetry-executor var to a ConnTelemetryFn, the executor that ws_expr_10
 * registers for the :conn-telemetry effect, and stores its metadata.
 */
using clojure.lang;

namespace nornerio.data_sync.effect.connection.heartbeat
{
    
    public static class ws_expr_9
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.data-sync.effect.connection.heartbeat.ws", "conn-telemetry-executor");
            // This must run before ws_expr_10, which copies this root into :effect-fns.
            v.bindRoot(new ConnTelemetryFn());

            // Matches ConnTelemetryFn's only arity. system must dereference to a map holding
            // :f-conn-telemetry, and telemetry is passed through unchanged.
            IPersistentVector arglist = RT.vector(Symbol.intern(null, "system"), Symbol.intern(null, "telemetry"));

            IPersistentMap sourceSpan = RT.mapUniqueKeys(
                Keyword.intern(null, "start-line"), (object)129,
                Keyword.intern(null, "start-column"), (object)2,
                Keyword.intern(null, "end-line"), (object)133,
                Keyword.intern(null, "end-column"), (object)20);

            // The doc, location and arglists entries are for tooling only.
            v.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"), PersistentList.create(new object[] { arglist }),
                Keyword.intern(null, "doc"), "心跳遥测副作用执行器。将遥测数据转发给 C# 侧的 f-conn-telemetry 委托。",
                Keyword.intern(null, "source-span"), sourceSpan,
                Keyword.intern(null, "column"), (object)2,
                Keyword.intern(null, "line"), (object)129,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/effect/connection/heartbeat/ws.clj"));
        }
    }
    
}
