/*
 * Builds the effect map for a heartbeat reconnect event. Both arguments are read as maps. The
 * event's connection is then checked against the one the environment reports as current for the
 * originating request. Only on a match are a data-sync effect and database updates returned; a
 * mismatch yields null, so no effects run.
 */
using System;
using clojure.lang;

public class HeartbeatReconnectFn : AFunction
{
    #region Metadata
    
    internal static readonly Keyword FromReqKey = ((Keyword)(Keyword.intern((string)null, (string)"from-req")));
    
    internal static readonly Keyword SentAtKey = ((Keyword)(Keyword.intern((string)null, (string)"sent-at")));
    
    internal static readonly Keyword WsHeartbeatKey = ((Keyword)(Keyword.intern((string)null, (string)"ws-heartbeat")));
    
    internal static readonly Keyword FromEffectKey = ((Keyword)(Keyword.intern((string)null, (string)"from-effect")));
    
    /// <summary>
    /// Namespaced :db/assoc-in, the operation tag of each :db-tx entry built below.
    /// </summary>
    internal static readonly Keyword AssocInKey = ((Keyword)(Keyword.intern((string)"db", (string)"assoc-in")));
    
    internal static readonly Keyword GetSyncConnKey = ((Keyword)(Keyword.intern((string)null, (string)"f-get-sync-conn")));
    
    internal static readonly Keyword IdKey = ((Keyword)(Keyword.intern((string)null, (string)"id")));
    
    internal static readonly Keyword DataSyncKey = ((Keyword)(Keyword.intern((string)null, (string)"data-sync")));
    
    internal static readonly Keyword NextDelayKey = ((Keyword)(Keyword.intern((string)null, (string)"next-delay")));
    
    internal static readonly Keyword DbTxKey = ((Keyword)(Keyword.intern((string)null, (string)"db-tx")));
    
    internal static readonly Keyword ReconnectDelayKey = ((Keyword)(Keyword.intern((string)null, (string)"reconnect-delay")));

    internal static readonly Keyword ConnKey = ((Keyword)(Keyword.intern((string)null, (string)"conn")));

    internal static readonly Var SeqVar = ((Var)(RT.var("clojure.core", "seq")));
    
    internal static readonly Var EqualsVar = ((Var)(RT.var("clojure.core", "=")));
    
    internal static readonly Var IsSeqVar = ((Var)(RT.var("clojure.core", "seq?")));

    #endregion

    public HeartbeatReconnectFn() { }

    public override Object invoke(Object p__28601, Object p__28602)
    {
        Object env = p__28601;
        Object temp = ((IFn)IsSeqVar.getRawRoot()).invoke(env);
        // A seq argument in keyword-argument style, e.g. (:f-get-sync-conn f), is turned into a
        // hash map of alternating keys and values; a map is used as is.
        Object env_map = (((temp is bool) ? (bool)temp : temp != null) ? PersistentHashMap.create(((ISeq)(((IFn)SeqVar.getRawRoot()).invoke((Object)((ISeq)env))))) : env);
        Object f_get_sync_conn = RT.get(env_map, (Object)GetSyncConnKey);
        Object args = p__28602;
        Object temp2 = ((IFn)IsSeqVar.getRawRoot()).invoke(args);
        Object args_map = (((temp2 is bool) ? (bool)temp2 : temp2 != null) ? PersistentHashMap.create(((ISeq)(((IFn)SeqVar.getRawRoot()).invoke((Object)((ISeq)args))))) : args);
        Object conn = RT.get(args_map, (Object)ConnKey);
        Object next_delay = RT.get(args_map, (Object)NextDelayKey);
        Object from_req = RT.get(args_map, (Object)FromReqKey);
        Object from_eff = RT.get(args_map, (Object)FromEffectKey);
        // Clojure = compares the event's conn with the connection f-get-sync-conn returns for
        // from-req. f-get-sync-conn must be a function in env, or this invoke fails.
        Object temp3 = ((IFn)EqualsVar.getRawRoot()).invoke(conn, (Object)((IFn)f_get_sync_conn).invoke(from_req));
        // On a match with, e.g., next-delay 4000, the result is {:data-sync [from-effect], :db-tx
        // [[:db/assoc-in [:ws-heartbeat :id] nil] [:db/assoc-in [:ws-heartbeat :sent-at] nil]
        // [:db/assoc-in [:ws-heartbeat :reconnect-delay] 4000]]}. This clears the heartbeat id and
        // send time and stores the new delay.
        return ((temp3 is bool) ? (bool)temp3 : temp3 != null) ? RT.mapUniqueKeys((Object)DataSyncKey, (Object)(RT.vector((Object)from_eff)), (Object)DbTxKey, (Object)(RT.vector((Object)(RT.vector((Object)AssocInKey, (Object)(RT.vector((Object)WsHeartbeatKey, (Object)IdKey)), (Object)null)), (Object)(RT.vector((Object)AssocInKey, (Object)(RT.vector((Object)WsHeartbeatKey, (Object)SentAtKey)), (Object)null)), (Object)(RT.vector((Object)AssocInKey, (Object)(RT.vector((Object)WsHeartbeatKey, (Object)ReconnectDelayKey)), (Object)next_delay))))) : null;
    }

    /// <summary>
    /// Only two-argument calls are accepted.
    /// </summary>
    public override bool HasArity(int arg) {
        if ((((arg == 2)))) {
            return true;
        }
        return false;
    }
}
