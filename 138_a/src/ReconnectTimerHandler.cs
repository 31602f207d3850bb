/*
 * Reacts to a heartbeat timeout. If the connection named in opts is still the current sync
 * connection, it schedules a reconnect with the same delay and backoff rules as the pong handler's
 * failed-sync branch, and tags the result with :conn-telemetry {:type :heartbeat-timeout}. For a
 * replaced connection it returns nil. Its opts keys match those of the timeout event the start
 * handler schedules.
 */
using clojure.lang;

public class ReconnectTimerHandler : AFunction
{
    internal static Keyword ConnTelemetryKey;

    internal static Keyword DbKvKey;

    internal static Keyword FromReqKey;

    internal static Keyword ReconnectDelayIncKey;

    internal static Keyword WsHeartbeatKey;

    internal static Keyword TypeKey;

    internal static Keyword FromEffectKey;

    internal static Keyword HeartbeatConfigKey;

    internal static Keyword HeartbeatTimeoutKey;

    internal static Keyword FGetSyncConnKey;

    internal static Keyword NextDelayKey;

    internal static Keyword FRealTimeKey;

    internal static Keyword ReconnectDelayKey;

    internal static Keyword ConnKey;

    internal static Var BuildReconnectTimerVar;

    internal static Var AssocFn;

    internal static Var SeqFn;

    internal static Var AddFn;

    internal static Var EqualFn;

    internal static Var SeqPredicateFn;

    static ReconnectTimerHandler()
    {
        ConnTelemetryKey = Keyword.intern((string)null, "conn-telemetry");
        DbKvKey = Keyword.intern((string)null, "db-kv");
        FromReqKey = Keyword.intern((string)null, "from-req");
        ReconnectDelayIncKey = Keyword.intern((string)null, "reconnect-delay-inc");
        WsHeartbeatKey = Keyword.intern((string)null, "ws-heartbeat");
        TypeKey = Keyword.intern((string)null, "type");
        FromEffectKey = Keyword.intern((string)null, "from-effect");
        HeartbeatConfigKey = Keyword.intern((string)null, "heartbeat-config");
        HeartbeatTimeoutKey = Keyword.intern((string)null, "heartbeat-timeout");
        FGetSyncConnKey = Keyword.intern((string)null, "f-get-sync-conn");
        NextDelayKey = Keyword.intern((string)null, "next-delay");
        FRealTimeKey = Keyword.intern((string)null, "f-real-time");
        ReconnectDelayKey = Keyword.intern((string)null, "reconnect-delay");
        ConnKey = Keyword.intern((string)null, "conn");
        BuildReconnectTimerVar = RT.var("nornerio.data-sync.effect.connection.heartbeat.ws", "build-reconnect-timer");
        AssocFn = RT.var("clojure.core", "assoc");
        SeqFn = RT.var("clojure.core", "seq");
        AddFn = RT.var("clojure.core", "+");
        EqualFn = RT.var("clojure.core", "=");
        SeqPredicateFn = RT.var("clojure.core", "seq?");
    }

    public ReconnectTimerHandler()
    {
    }

    /// <summary>
    /// deps and opts are each taken as a map or as a seq of alternating keys and values, and a seq
    /// is converted to a hash map first.
    /// </summary>
    public override object invoke(object deps, object opts)
    {
        object depsIsSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(deps);
        object depsMap = ((depsIsSeq is bool ? (bool)depsIsSeq : depsIsSeq != null) ?
        PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((object)(ISeq)deps)) : deps);
        object fGetSyncConn = RT.get(depsMap, FGetSyncConnKey);
        object fRealTime = RT.get(depsMap, FRealTimeKey);
        object dbKv = RT.get(depsMap, DbKvKey);
        object optsIsSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(opts);
        object optsMap = ((optsIsSeq is bool ? (bool)optsIsSeq : optsIsSeq != null) ?
        PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((object)(ISeq)opts)) : opts);
        object conn = RT.get(optsMap, ConnKey);
        object fromReq = RT.get(optsMap, FromReqKey);
        object fromEffect = RT.get(optsMap, FromEffectKey);
        object heartbeatConfig = RT.get(optsMap, HeartbeatConfigKey);
        // A timeout that arrives after the connection was replaced is ignored, so only the live
        // connection gets reconnected.
        object isCurrentConn = ((IFn)EqualFn.getRawRoot()).invoke(conn, ((IFn)fGetSyncConn).invoke(fromReq));
        object result;
        if (!(isCurrentConn is bool ? (bool)isCurrentConn : isCurrentConn != null))
        {
            result = null;
        }
        else
        {
            // A delay stored in db-kv takes precedence over the base delay, which here comes from
            // the heartbeat-config carried in the event and not from the namespace config Var.
            object storedDelay = ((IFn)dbKv).invoke((object)WsHeartbeatKey, (object)ReconnectDelayKey);
            object delay = ((storedDelay is bool ? (bool)storedDelay : storedDelay != null) ? storedDelay :
            ((IFn)ReconnectDelayKey).invoke(heartbeatConfig));
            // :reconnect-delay-inc is called as a function on the delay to give :next-delay.
            object delayInc = ((IFn)ReconnectDelayIncKey).invoke(heartbeatConfig);
            // The clock is read again here, so the fire time is the current time plus the delay;
            // for example, a delay of 2000 at time 30000 gives 32000. :conn-telemetry is then
            // added to the map from build-reconnect-timer, replacing any value it already held
            // under that key.
            result = ((IFn)AssocFn.getRawRoot()).invoke(((IFn)BuildReconnectTimerVar.getRawRoot()).invoke((object)((IFn)AddFn.getRawRoot()).invoke((object)((IFn)fRealTime).invoke(),
            delay), (object)new
            PersistentArrayMap(new
            object[8]
            {
                ConnKey,
                conn,
                NextDelayKey,
                ((IFn)delayInc).invoke(delay),
                FromReqKey,
                fromReq,
                FromEffectKey,
                fromEffect
            })), (object)ConnTelemetryKey, (object)new
            PersistentArrayMap(new
            object[2]
            {
                TypeKey,
                HeartbeatTimeoutKey
            }));
        }
        return result;
    }

    /// <summary>
    /// Only two arguments are accepted.
    /// </summary>
    public override bool HasArity(int gp)
    {
        if (gp != 2)
        {
            return false;
        }
        return true;
    }
}
