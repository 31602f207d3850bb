/*
 * Binds the ws system-map var to a map with two entries. :event-fns routes event keys to handler
 * functions, and :effect-fns routes the :conn-telemetry effect to its executor. Doc and source
 * metadata are then attached.
 */
using clojure.lang;

namespace nornerio.data_sync.effect.connection.heartbeat
{
    
    public static class ws_expr_10
    {
        public static void eval()
        {
            const string ns = "nornerio.data-sync.effect.connection.heartbeat.ws";
            Var v = RT.var(ns, "system-map");

            // getRawRoot captures each var's value at this moment, so the handler vars, including
            // those bound in ws_expr_7, ws_expr_8 and ws_expr_9, must hold their functions before
            // this runs. Later rebinding of those vars does not change this map.
            IPersistentMap eventFns = RT.mapUniqueKeys(
                Keyword.intern("raw-op-id", "data-sync-resp"), RT.var(ns, "check-heartbeat-status").getRawRoot(),
                Keyword.intern("event-id", "ws-heartbeat"), RT.var(ns, "on-heartbeat").getRawRoot(),
                Keyword.intern("event-id", "ws-heartbeat-timeout"), RT.var(ns, "on-heartbeat-timeout").getRawRoot(),
                Keyword.intern("event-id", "ws-heartbeat-reconnect"), RT.var(ns, "on-heartbeat-reconnect").getRawRoot());

            // Only :conn-telemetry has an executor here.
            IPersistentMap effectFns = RT.mapUniqueKeys(
                Keyword.intern(null, "conn-telemetry"), RT.var(ns, "conn-telemetry-executor").getRawRoot());

            v.bindRoot(RT.mapUniqueKeys(
                Keyword.intern(null, "event-fns"), eventFns,
                Keyword.intern(null, "effect-fns"), effectFns));

            // This is location metadata only; nothing in this file reads it.
            IPersistentMap sourceSpan = RT.mapUniqueKeys(
                Keyword.intern(null, "start-line"), (object)135,
                Keyword.intern(null, "start-column"), (object)2,
                Keyword.intern(null, "end-line"), (object)141,
                Keyword.intern(null, "end-column"), (object)59);

            v.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "doc"), "心跳子系统",
                Keyword.intern(null, "source-span"), sourceSpan,
                Keyword.intern(null, "column"), (object)2,
                Keyword.intern(null, "line"), (object)135,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/effect/connection/heartbeat/ws.clj"));
        }
    }
    
}
