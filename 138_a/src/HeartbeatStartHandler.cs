/*
 * Starts one heartbeat round when the given connection is still the current sync connection for
 * the request. It sends a ping built from ping-id through the websocket send function in
 * network-delegate, records the ping id and send time under :ws-heartbeat, and schedules a timeout
 * timer at now plus :timeout. Its opts keys match those of the heartbeat event the pong handler
 * schedules, and the timeout event carries the keys the reconnect timer handler reads. The stored
 * id and sent-at are what the pong handler later reads to recognise the pong and compute latency.
 */
using clojure.lang;

public class HeartbeatStartHandler : AFunction
{
    internal static Keyword HyperlinkTypeKey;

    internal static Keyword EventIdKey;

    internal static Keyword WebsocketKey;

    internal static Keyword FromReqKey;

    internal static Keyword TimerTypeKey;

    internal static Keyword SentAtKey;

    internal static Keyword TimerIdKey;

    internal static Keyword WsHeartbeatKey;

    internal static Keyword EventsKey;

    internal static Keyword WsHeartbeatTimeoutTimerIdKey;

    internal static Keyword TimeKey;

    internal static Keyword PingIdKey;

    internal static Keyword FromEffectKey;

    internal static Keyword WsHeartbeatTimeoutEventIdKey;

    internal static Keyword HeartbeatConfigKey;

    internal static Keyword RealTimeKey;

    internal static Keyword DbAssocInKey;

    internal static Keyword FGetSyncConnKey;

    internal static Keyword IdKey;

    internal static Keyword TimeTypeKey;

    internal static Keyword SendKey;

    internal static Keyword HyperlinkKey;

    internal static Keyword DbTxKey;

    internal static Keyword FRealTimeKey;

    internal static Keyword TimeoutKey;

    internal static Keyword NetworkDelegateKey;

    internal static Keyword ConnKey;

    internal static Var BuildPingVar;

    internal static Var SeqFn;

    internal static Var AddFn;

    internal static Var EqualFn;

    internal static Var GetInFn;

    internal static Var SeqPredicateFn;

    /// <summary>
    /// Keywords and Vars are set up once per type, and each call dereferences the Vars through
    /// getRawRoot.
    /// </summary>
    static HeartbeatStartHandler()
    {
        HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
        EventIdKey = Keyword.intern((string)null, "event-id");
        WebsocketKey = Keyword.intern((string)null, "websocket");
        FromReqKey = Keyword.intern((string)null, "from-req");
        TimerTypeKey = Keyword.intern("hyperlink.type", "timer");
        SentAtKey = Keyword.intern((string)null, "sent-at");
        TimerIdKey = Keyword.intern((string)null, "timer-id");
        WsHeartbeatKey = Keyword.intern((string)null, "ws-heartbeat");
        EventsKey = Keyword.intern((string)null, "events");
        WsHeartbeatTimeoutTimerIdKey = Keyword.intern("timer-id", "ws-heartbeat-timeout");
        TimeKey = Keyword.intern((string)null, "time");
        PingIdKey = Keyword.intern((string)null, "ping-id");
        FromEffectKey = Keyword.intern((string)null, "from-effect");
        WsHeartbeatTimeoutEventIdKey = Keyword.intern("event-id", "ws-heartbeat-timeout");
        HeartbeatConfigKey = Keyword.intern((string)null, "heartbeat-config");
        RealTimeKey = Keyword.intern((string)null, "real-time");
        DbAssocInKey = Keyword.intern("db", "assoc-in");
        FGetSyncConnKey = Keyword.intern((string)null, "f-get-sync-conn");
        IdKey = Keyword.intern((string)null, "id");
        TimeTypeKey = Keyword.intern((string)null, "time-type");
        SendKey = Keyword.intern((string)null, "send");
        HyperlinkKey = Keyword.intern((string)null, "hyperlink");
        DbTxKey = Keyword.intern((string)null, "db-tx");
        FRealTimeKey = Keyword.intern((string)null, "f-real-time");
        TimeoutKey = Keyword.intern((string)null, "timeout");
        NetworkDelegateKey = Keyword.intern((string)null, "network-delegate");
        ConnKey = Keyword.intern((string)null, "conn");
        BuildPingVar = RT.var("nornerio.data-sync.effect.connection.heartbeat.ws", "build-ping");
        SeqFn = RT.var("clojure.core", "seq");
        AddFn = RT.var("clojure.core", "+");
        EqualFn = RT.var("clojure.core", "=");
        GetInFn = RT.var("clojure.core", "get-in");
        SeqPredicateFn = RT.var("clojure.core", "seq?");
    }

    public HeartbeatStartHandler()
    {
    }

    /// <summary>
    /// Each argument may be a map or a seq of alternating keys and values; a seq is converted with
    /// PersistentHashMap.create before any lookup.
    /// </summary>
    public override object invoke(object deps, object opts)
    {
        object depsIsSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(deps);
        object depsMap = ((depsIsSeq is bool ? (bool)depsIsSeq : depsIsSeq != null) ?
        PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((object)(ISeq)deps)) : deps);
        object fRealTime = RT.get(depsMap, FRealTimeKey);
        object fGetSyncConn = RT.get(depsMap, FGetSyncConnKey);
        // network-delegate must hold a send function at [:websocket :send], which the get-in below
        // looks up.
        object networkDelegate = RT.get(depsMap, NetworkDelegateKey);
        object optsIsSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(opts);
        object optsMap = ((optsIsSeq is bool ? (bool)optsIsSeq : optsIsSeq != null) ?
        PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((object)(ISeq)opts)) : opts);
        object conn = RT.get(optsMap, ConnKey);
        object pingId = RT.get(optsMap, PingIdKey);
        object fromReq = RT.get(optsMap, FromReqKey);
        object fromEffect = RT.get(optsMap, FromEffectKey);
        object heartbeatConfig = RT.get(optsMap, HeartbeatConfigKey);
        // The connection captured when the heartbeat was scheduled is compared with the current
        // one, so a heartbeat for a connection that has since been replaced does nothing and
        // returns nil.
        object isCurrentConn = ((IFn)EqualFn.getRawRoot()).invoke(conn,
        ((IFn)fGetSyncConn).invoke(fromReq));
        object result;
        if (!(isCurrentConn is bool ? (bool)isCurrentConn : isCurrentConn != null))
        {
            result = null;
        }
        else
        {
            // heartbeat-config gets the same seq-or-map treatment, but only :timeout is read from
            // it; the original value is forwarded unchanged in the timeout event.
            object configIsSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(heartbeatConfig);
            object configMap = ((configIsSeq is bool ? (bool)configIsSeq : configIsSeq != null) ?
            PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((object)(ISeq)heartbeatConfig)) : heartbeatConfig);
            object timeout = RT.get(configMap, TimeoutKey);
            object send = ((IFn)GetInFn.getRawRoot()).invoke(networkDelegate, (object)(IPersistentVector)RT.vector(new object[2]
            {
                WebsocketKey,
                SendKey
            }));
            // now is taken before sending so that the stored sent-at and the timeout deadline
            // share one timestamp. The ping is then sent as a side effect during invoke, before
            // the effect map is returned; send receives the connection, the built ping and two
            // nils, and its result is ignored.
            object now = ((IFn)fRealTime).invoke();
            ((IFn)send).invoke(conn, (object)((IFn)BuildPingVar.getRawRoot()).invoke((object)pingId), (object)null, (object)null);
            // The :db-tx entry stores the ping id and the send time under :ws-heartbeat, in that
            // order, and the :hyperlink entry registers one real-time timer under
            // :timer-id/ws-heartbeat-timeout. For example, now 10000 and :timeout 5000 put the
            // deadline at 15000; unless the pong handler closes the timer first, its
            // :event-id/ws-heartbeat-timeout event fires with this connection and request context.
            result = new PersistentArrayMap(new
            object[4]
            {
                DbTxKey,
                (IPersistentVector)RT.vector(new object[2]
                {
                    (IPersistentVector)RT.vector(new object[3]
                    {
                        DbAssocInKey,
                        (IPersistentVector)RT
                        .vector(new object[2]
                        {
                            WsHeartbeatKey,
                            IdKey
                        }),
                        (object)pingId
                    }),
                    (IPersistentVector)RT.vector(new object[3]
                    {
                        DbAssocInKey,
                        (IPersistentVector)RT
                        .vector(new object[2]
                        {
                            WsHeartbeatKey,
                            SentAtKey
                        }),
                        (object)now
                    })
                }),
                HyperlinkKey,
                (IPersistentVector)RT.vector(new object[1]
                {
                    new
                    PersistentArrayMap(new object[10]
                    {
                        HyperlinkTypeKey,
                        TimerTypeKey,
                        TimerIdKey,
                        WsHeartbeatTimeoutTimerIdKey,
                        TimeKey,
                        ((IFn)AddFn.getRawRoot()).invoke((object)now, (object)timeout),
                        TimeTypeKey,
                        RealTimeKey,
                        EventsKey,
                        (IPersistentVector)RT.vector(new object[1]
                        {
                            new
                            PersistentArrayMap(new
                            object[10]
                            {
                                EventIdKey,
                                WsHeartbeatTimeoutEventIdKey,
                                ConnKey,
                                conn,
                                FromReqKey,
                                fromReq,
                                FromEffectKey,
                                fromEffect,
                                HeartbeatConfigKey,
                                heartbeatConfig
                            })
                        })
                    })
                })
            });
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
