/*
 * Handles a finished sync request on a websocket connection by returning a map of effects, and
 * returns nil for any request whose :network is not :websocket. A failed sync (falsy :sync-result)
 * schedules a reconnect timer, whose delay comes from the backoff stored in db-kv or else from the
 * merged heartbeat config. A successful sync in "pull" mode schedules the next heartbeat timer,
 * cancels the pending heartbeat-timeout timer when the response answers the last ping, and reports
 * round-trip latency. After a successful sync, any stored reconnect delay is cleared, so the next
 * failure starts again from the configured base delay.
 */
using clojure.lang;

public class HeartbeatPongHandler : AFunction
{
    internal static Keyword HyperlinkTypeKey;

    internal static Keyword ConnTelemetryKey;

    internal static Keyword DbKvKey;

    internal static Keyword EventIdKey;

    internal static Keyword WebsocketKey;

    internal static Keyword FromReqKey;

    internal static Keyword ReconnectDelayIncKey;

    internal static Keyword TimerTypeKey;

    internal static Keyword SyncDataKey;

    internal static Keyword SentAtKey;

    internal static Keyword TimerIdKey;

    internal static Keyword WsHeartbeatKey;

    internal static Keyword EventsKey;

    internal static Keyword WsHeartbeatTimeoutTimerIdKey;

    internal static Keyword TimeKey;

    internal static Keyword FHeartbeatConfigKey;

    internal static Keyword HeartbeatLatencyKey;

    internal static Keyword ModeKey;

    internal static Keyword PingIdKey;

    internal static Keyword TypeKey;

    internal static Keyword FromEffectKey;

    internal static Keyword LatencyMsKey;

    internal static Keyword HeartbeatConfigKey;

    internal static Keyword RealTimeKey;

    internal static Keyword DbAssocInKey;

    internal static Keyword SyncResultKey;

    internal static Keyword WsHeartbeatEventIdKey;

    internal static Keyword FGetSyncConnKey;

    internal static Keyword IdKey;

    internal static Keyword TimeTypeKey;

    internal static Keyword WsHeartbeatTimerIdKey;

    internal static Keyword NextDelayKey;

    internal static Keyword HyperlinkKey;

    internal static Keyword IntervalKey;

    internal static Keyword DbTxKey;

    internal static Keyword NetworkKey;

    internal static Keyword FRealTimeKey;

    internal static Keyword TimerCloserTypeKey;

    internal static Keyword ReconnectDelayKey;

    internal static Keyword ConnKey;

    internal static Var ConstantlyFn;

    internal static Var MergeFn;

    internal static Var IncFn;

    internal static Var BuildReconnectTimerVar;

    internal static Var SubtractFn;

    internal static Var ConfigVar;

    internal static Var SomeFn;

    internal static Var AssocFn;

    internal static Var SeqFn;

    internal static Var AddFn;

    internal static Var EqualFn;

    internal static Var SeqPredicateFn;

    internal static Var ConjFn;

    internal static Var PongPredicateVar;

    /// <summary>
    /// Keywords are interned and Vars resolved once per type, but each call dereferences the Vars
    /// through getRawRoot, so a rebound root (for example config or pong?) takes effect on the next
    /// invocation.
    /// </summary>
    static HeartbeatPongHandler()
    {
        HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
        ConnTelemetryKey = Keyword.intern((string)null, "conn-telemetry");
        DbKvKey = Keyword.intern((string)null, "db-kv");
        EventIdKey = Keyword.intern((string)null, "event-id");
        WebsocketKey = Keyword.intern((string)null, "websocket");
        FromReqKey = Keyword.intern((string)null, "from-req");
        ReconnectDelayIncKey = Keyword.intern((string)null, "reconnect-delay-inc");
        TimerTypeKey = Keyword.intern("hyperlink.type", "timer");
        SyncDataKey = Keyword.intern((string)null, "sync-data");
        SentAtKey = Keyword.intern((string)null, "sent-at");
        TimerIdKey = Keyword.intern((string)null, "timer-id");
        WsHeartbeatKey = Keyword.intern((string)null, "ws-heartbeat");
        EventsKey = Keyword.intern((string)null, "events");
        // The start handler registers its timeout timer under :timer-id/ws-heartbeat-timeout, and
        // the timer-closer built below refers to that timer by this id.
        WsHeartbeatTimeoutTimerIdKey = Keyword.intern("timer-id", "ws-heartbeat-timeout");
        TimeKey = Keyword.intern((string)null, "time");
        FHeartbeatConfigKey = Keyword.intern((string)null, "f-heartbeat-config");
        HeartbeatLatencyKey = Keyword.intern((string)null, "heartbeat-latency");
        ModeKey = Keyword.intern((string)null, "mode");
        PingIdKey = Keyword.intern((string)null, "ping-id");
        TypeKey = Keyword.intern((string)null, "type");
        FromEffectKey = Keyword.intern((string)null, "from-effect");
        LatencyMsKey = Keyword.intern((string)null, "latency-ms");
        HeartbeatConfigKey = Keyword.intern((string)null, "heartbeat-config");
        RealTimeKey = Keyword.intern((string)null, "real-time");
        // :db/assoc-in is the operation named in :db-tx vectors; this handler uses it only to
        // write nil back to [:ws-heartbeat :reconnect-delay].
        DbAssocInKey = Keyword.intern("db", "assoc-in");
        SyncResultKey = Keyword.intern((string)null, "sync-result");
        WsHeartbeatEventIdKey = Keyword.intern("event-id", "ws-heartbeat");
        FGetSyncConnKey = Keyword.intern((string)null, "f-get-sync-conn");
        IdKey = Keyword.intern((string)null, "id");
        TimeTypeKey = Keyword.intern((string)null, "time-type");
        WsHeartbeatTimerIdKey = Keyword.intern("timer-id", "ws-heartbeat");
        NextDelayKey = Keyword.intern((string)null, "next-delay");
        HyperlinkKey = Keyword.intern((string)null, "hyperlink");
        IntervalKey = Keyword.intern((string)null, "interval");
        DbTxKey = Keyword.intern((string)null, "db-tx");
        NetworkKey = Keyword.intern((string)null, "network");
        FRealTimeKey = Keyword.intern((string)null, "f-real-time");
        TimerCloserTypeKey = Keyword.intern("hyperlink.type", "timer-closer");
        ReconnectDelayKey = Keyword.intern((string)null, "reconnect-delay");
        ConnKey = Keyword.intern((string)null, "conn");
        ConstantlyFn = RT.var("clojure.core", "constantly");
        MergeFn = RT.var("clojure.core", "merge");
        IncFn = RT.var("clojure.core", "inc");
        // On a failed sync the value returned by build-reconnect-timer becomes the whole result;
        // it is given an absolute fire time and an options map.
        BuildReconnectTimerVar = RT.var("nornerio.data-sync.effect.connection.heartbeat.ws", "build-reconnect-timer");
        SubtractFn = RT.var("clojure.core", "-");
        ConfigVar = RT.var("nornerio.data-sync.effect.connection.heartbeat.ws", "config");
        SomeFn = RT.var("clojure.core", "some?");
        AssocFn = RT.var("clojure.core", "assoc");
        SeqFn = RT.var("clojure.core", "seq");
        AddFn = RT.var("clojure.core", "+");
        EqualFn = RT.var("clojure.core", "=");
        SeqPredicateFn = RT.var("clojure.core", "seq?");
        ConjFn = RT.var("clojure.core", "conj");
        PongPredicateVar = RT.var("nornerio.data-sync.effect.connection.heartbeat.ws", "pong?");
    }

    public HeartbeatPongHandler()
    {
    }

    /// <summary>
    /// deps carries the injected functions (clock, connection lookup, optional config source, db-kv
    /// reader), and opts carries the request and its sync outcome.
    /// </summary>
    public override object invoke(object deps, object opts)
    {
        // A seq of alternating keys and values, as passed with keyword arguments, is turned into a
        // hash map; a map or nil passes through unchanged, and RT.get on nil gives nil for every
        // key.
        object depsIsSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(deps);
        object depsMap = ((depsIsSeq is bool ? (bool)depsIsSeq : depsIsSeq != null) ?
        PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((object)(ISeq)deps)) : deps);
        object fRealTime = RT.get(depsMap, FRealTimeKey);
        object fGetSyncConn = RT.get(depsMap, FGetSyncConnKey);
        // When :f-heartbeat-config is absent the default is (constantly nil), so merging its
        // result leaves the base config unchanged.
        object fHeartbeatConfig = RT.get(depsMap, FHeartbeatConfigKey, ((IFn)ConstantlyFn.getRawRoot()).invoke((object)null));
        object dbKv = RT.get(depsMap, DbKvKey);
        object optsIsSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(opts);
        object optsMap = ((optsIsSeq is bool ? (bool)optsIsSeq : optsIsSeq != null) ?
        PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((object)(ISeq)opts)) : opts);
        object fromEffect = RT.get(optsMap, FromEffectKey);
        object fromReq = RT.get(optsMap, FromReqKey);
        object syncResult = RT.get(optsMap, SyncResultKey);
        object syncData = RT.get(optsMap, SyncDataKey);
        // This is a keyword lookup on from-req; any request whose :network is not :websocket,
        // including a nil from-req, returns nil.
        object isWebsocket = ((IFn)EqualFn.getRawRoot()).invoke((object)WebsocketKey, ((IFn)NetworkKey)
        .invoke(fromReq));
        object result;
        // The test follows Clojure truthiness, where only null and false count as false, and the
        // same bool-or-non-null form is used throughout.
        if (!(isWebsocket is bool ? (bool)isWebsocket : isWebsocket != null))
        {
            result = null;
        }
        else
        {
            // now is read once and shared by the latency and next-timer calculations; the
            // reconnect branch reads the clock again instead.
            object now = ((IFn)fRealTime).invoke();
            object conn = ((IFn)fGetSyncConn).invoke(fromReq);
            // Keys returned by the per-request config function override those of the namespace
            // config Var.
            object config = ((IFn)MergeFn.getRawRoot()).invoke(ConfigVar.getRawRoot(), ((IFn)fHeartbeatConfig).invoke(fromReq));
            // A nil or false :sync-result means the sync failed, so a reconnect is scheduled
            // instead of a heartbeat.
            if (!(syncResult is bool ? (bool)syncResult : syncResult != null))
            {
                // db-kv is called as (db-kv table key), and a delay stored by an earlier attempt
                // takes precedence over the configured :reconnect-delay.
                object storedDelay = ((IFn)dbKv).invoke((object)WsHeartbeatKey, (object)ReconnectDelayKey);
                object delay = ((storedDelay is bool ? (bool)storedDelay : storedDelay != null) ? storedDelay :
                ((IFn)ReconnectDelayKey).invoke(config));
                // :reconnect-delay-inc must be a function, because it is called on the current
                // delay to produce :next-delay. For example, with no stored delay, a configured
                // delay of 1000 and f-real-time returning 50000, the timer is built for 51000 and
                // :next-delay is that function applied to 1000.
                object delayInc = ((IFn)ReconnectDelayIncKey).invoke(config);
                result = ((IFn)BuildReconnectTimerVar.getRawRoot()).invoke(
                    ((IFn)AddFn.getRawRoot()).invoke(((IFn)fRealTime).invoke(), delay),
                    new PersistentArrayMap(new object[8]
                    {
                        ConnKey,
                        conn,
                        NextDelayKey,
                        ((IFn)delayInc).invoke(delay),
                        FromReqKey,
                        fromReq,
                        FromEffectKey,
                        fromEffect
                    }));
            }
            else
            {
                // The mode is compared with the string "pull", not with a keyword; for any other
                // mode effects stay nil, and only the reconnect-delay reset below can produce a
                // result.
                object isPull = ((IFn)EqualFn.getRawRoot()).invoke((object)"pull", ((IFn)ModeKey)
                .invoke(config));
                object effects;
                if (!(isPull is bool ? (bool)isPull : isPull != null))
                {
                    effects = null;
                }
                else
                {
                    // The stored :id is the id of the last ping the start handler sent; pong?
                    // decides whether syncData answers that ping.
                    object pingId = ((IFn)dbKv).invoke((object)WsHeartbeatKey, (object)IdKey);
                    object isPong = ((IFn)PongPredicateVar.getRawRoot()).invoke(pingId, syncData);
                    bool pongReceived = isPong is bool ? (bool)isPong : isPong != null;
                    // sent-at is read only for a matching pong, so latency is nil when the
                    // response does not answer the last ping. For example, now 10250 and sent-at
                    // 10000 give a latency of 250.
                    object sentAt = pongReceived ? ((IFn)dbKv).invoke((object)WsHeartbeatKey, (object)SentAtKey) : null;
                    object latency = ((sentAt is bool ? (bool)sentAt : sentAt != null) ?
                    ((IFn)SubtractFn.getRawRoot()).invoke(now, sentAt) : null);
                    // The next ping id is the stored id plus one, starting from 0 when nothing is
                    // stored (inc of -1). The other entries carry the connection, request and
                    // merged config, the same keys the start handler reads from its opts.
                    object[] heartbeatEvent = new object[12]
                    {
                        EventIdKey,
                        WsHeartbeatEventIdKey,
                        PingIdKey,
                        ((IFn)IncFn.getRawRoot()).invoke((pingId is bool ? (bool)pingId : pingId != null) ? pingId : (object)(-1L)),
                        ConnKey,
                        conn,
                        FromReqKey,
                        fromReq,
                        FromEffectKey,
                        fromEffect,
                        HeartbeatConfigKey,
                        config
                    };
                    // The heartbeat timer fires in real time at now plus :interval and carries the
                    // single heartbeat event above.
                    object[] heartbeatTimer = new object[10]
                    {
                        HyperlinkTypeKey,
                        TimerTypeKey,
                        TimerIdKey,
                        WsHeartbeatTimerIdKey,
                        TimeKey,
                        ((IFn)AddFn.getRawRoot()).invoke(now, ((IFn)IntervalKey).invoke(config)),
                        TimeTypeKey,
                        RealTimeKey,
                        EventsKey,
                        RT.vector(new object[1] { new PersistentArrayMap(heartbeatEvent) })
                    };
                    object hyperlinks = RT.vector(new object[1] { new PersistentArrayMap(heartbeatTimer) });
                    // A matching pong closes the :timer-id/ws-heartbeat-timeout timer, so the
                    // timeout does not fire for a ping that was answered; conj appends the closer
                    // after the new heartbeat timer.
                    if (pongReceived)
                    {
                        hyperlinks = ((IFn)ConjFn.getRawRoot()).invoke(hyperlinks, (object)new PersistentArrayMap(new object[4]
                        {
                            HyperlinkTypeKey,
                            TimerCloserTypeKey,
                            TimerIdKey,
                            WsHeartbeatTimeoutTimerIdKey
                        }));
                    }
                    object hyperlinkEffects = new PersistentArrayMap(new object[2] { HyperlinkKey, hyperlinks });
                    // Latency telemetry is added under :conn-telemetry only when a latency was
                    // computed.
                    effects = ((latency is bool ? (bool)latency : latency != null) ?
                    ((IFn)AssocFn.getRawRoot()).invoke(hyperlinkEffects, (object)ConnTelemetryKey, (object)new PersistentArrayMap(new object[4]
                    {
                        TypeKey,
                        HeartbeatLatencyKey,
                        LatencyMsKey,
                        latency
                    })) : hyperlinkEffects);
                }
                // some? is true for any non-nil stored delay, including false. Because assoc on
                // nil builds a new map, a non-pull mode still returns {:db-tx ...} when a delay
                // needs clearing, and nil otherwise.
                object hasDelay = ((IFn)SomeFn.getRawRoot()).invoke(((IFn)dbKv).invoke((object)WsHeartbeatKey, (object)ReconnectDelayKey));
                // Writing nil to [:ws-heartbeat :reconnect-delay] makes the next failure fall back
                // to the configured base delay.
                result = ((hasDelay is bool ? (bool)hasDelay : hasDelay != null) ?
                ((IFn)AssocFn.getRawRoot()).invoke(effects, (object)DbTxKey, (object)RT.vector(new object[1]
                {
                    RT.vector(new object[3]
                    {
                        DbAssocInKey,
                        RT.vector(new object[2]
                        {
                            WsHeartbeatKey,
                            ReconnectDelayKey
                        }),
                        null
                    })
                })) : effects);
            }
        }
        return result;
    }

    /// <summary>
    /// Only two arguments are supported, which matches the single invoke overload defined here.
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
