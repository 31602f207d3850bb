/*
 * Turns a sync response into effects for the register-server-events operation. On success it
 * combines the effects from the handled server data with a new subscribe effect. Otherwise it
 * returns a clear-subscriptions effect.
 */
using clojure.lang;

public class RegisterServerEventsEffects : AFunction {

    internal static readonly Keyword FromReqKey = Keyword.intern(null, "from-req");

    internal static readonly Keyword SyncDataKey = Keyword.intern(null, "sync-data");

    internal static readonly Keyword SyncResultKey = Keyword.intern(null, "sync-result");

    internal static readonly Var HandleServerDataVar = RT.var("nornerio.data-sync.sync-source.basic-ws.handle-event", "handle-server-data");

    internal static readonly Var BuildClearSubsEffectVar = RT.var("nornerio.data-sync.sync-source.basic-ws.subscription", "build-clear-subs-effect");

    internal static readonly Var SeqPredVar = RT.var("clojure.core", "seq?");

    internal static readonly Var ConcatVar = RT.var("clojure.core", "concat");

    internal static readonly Var BuildSubscribeEffectVar = RT.var("nornerio.data-sync.sync-source.basic-ws.subscription", "build-subscribe-effect");

    internal static readonly Var MergeWithVar = RT.var("clojure.core", "merge-with");

    internal static readonly Var SeqVar = RT.var("clojure.core", "seq");

    public override object invoke(object ctx, object eventArgs) {
        {
            object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(eventArgs);
            // Keyword arguments may arrive as a flat seq, such as (:sync-result true :sync-data
            // d). That seq is paired up into a hash map, and a map is used as it is.
            object argMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(eventArgs)) : eventArgs;
            object sync_result = RT.get(argMap, SyncResultKey);
            object sync_data = RT.get(argMap, SyncDataKey);
            object from_req = RT.get(argMap, FromReqKey);
            // This follows Clojure truthiness: only null and false take the clear branch. Any
            // other value, including 0 or an empty map, counts as success.
            if(sync_result is bool ? (bool)sync_result : sync_result != null) {
                // merge-with concat joins the two effect maps. A key present in both gets its
                // values concatenated, so {:a [1]} and {:a [2]} give {:a (1 2)}.
                return ((IFn)MergeWithVar.getRawRoot()).invoke(ConcatVar.getRawRoot(), ((IFn)HandleServerDataVar.getRawRoot()).invoke(ctx, sync_data), ((IFn)BuildSubscribeEffectVar.getRawRoot()).invoke(ctx, from_req));
            } else {
                // On failure sync-data and from-req are ignored.
                return ((IFn)BuildClearSubsEffectVar.getRawRoot()).invoke(ctx);
            }
        }
    }

    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
