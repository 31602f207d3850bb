using clojure.lang;

namespace nornerio.data_sync.effect.connection.heartbeat
{
    
    public static class ws_expr_5
    {
        /// <summary>
        /// Binds the handler of data-sync responses that watches the heartbeat: a failed sync starts
        /// the reconnect timer, a pong stops the timeout timer and schedules the next ping.
        /// </summary>
        public static void eval()
        {
            Var v = RT.var("nornerio.data-sync.effect.connection.heartbeat.ws", "check-heartbeat-status");
            v.bindRoot(new HeartbeatPongHandler());

            IPersistentVector arglist = RT.vector(
                RT.mapUniqueKeys(
                    Keyword.intern(null, "keys"),
                    RT.vector(Symbol.intern(null, "f-real-time"), Symbol.intern(null, "f-get-sync-conn"), Symbol.intern(null, "f-heartbeat-config"), Symbol.intern(null, "db-kv"))),
                RT.mapUniqueKeys(
                    Keyword.intern(null, "keys"),
                    RT.vector(Symbol.intern(null, "sync-result"), Symbol.intern(null, "sync-data"), Symbol.intern(null, "from-req"), Symbol.intern(null, "from-effect"))));

            v.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"), PersistentList.create(new object[] { arglist }),
                Keyword.intern(null, "doc"), "检查心跳状态。同步失败时开始重连；收到心跳响应时取消超时定时器，并安排下一次心跳"));
        }
    }
    
}
