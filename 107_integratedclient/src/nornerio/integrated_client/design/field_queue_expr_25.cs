/*
 * Installs the on-auth-update function. eval looks up the var in the field-queue namespace, sets
 * its metadata (argument lists taking f-load-store and old-username/username, plus source
 * location), then binds its root to an AuthUpdateHandler. When the username changes, the handler
 * reloads four persisted values through f-load-store. It returns a db-tx vector of :db/assoc steps
 * that put those values in place and clear entrance-model-core. When the username has not changed,
 * it returns nil.
 */
using clojure.lang;

namespace nornerio.integrated_client.design
{
    public static class field_queue_expr_25
    {
        public static void eval()
        {
            // RT.var interns the var, creating it if the namespace does not yet hold it, so eval
            // works even before anything else refers to on-auth-update.
            clojure.lang.Var fn_var = RT.var("nornerio.integrated-client.design.field-queue", "on-auth-update");
            fn_var.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{RT.keyword(null, "arglists"), PersistentList.create(new object[] {RT.vector(new object[] {RT.mapUniqueKeys(new object[] {RT.keyword(null, "keys"), RT.vector(new object[] {Symbol.intern(null, "f-load-store")})}), RT.mapUniqueKeys(new object[] {RT.keyword(null, "keys"), RT.vector(new object[] {Symbol.intern(null, "old-username"), Symbol.intern(null, "username")})})})}), RT.keyword(null, "source-span"), RT.mapUniqueKeys(new object[] {RT.keyword(null, "start-line"), 380, RT.keyword(null, "start-column"), 2, RT.keyword(null, "end-line"), 391, RT.keyword(null, "end-column"), 61}), RT.keyword(null, "column"), 2, RT.keyword(null, "line"), 380, RT.keyword(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj"}));
            // bindRoot replaces the root value seen by every thread that has no thread-local
            // binding of the var.
            fn_var.bindRoot(new AuthUpdateHandler());
        }
    }
}

/// <summary>
/// Both arguments are destructured the same way: a seq of alternating keys and values becomes a
/// hash map, and anything else is read as a map.
/// </summary>
public class AuthUpdateHandler : AFunction
{
    internal static Keyword LegacyGameHistoryStoreKey;
    internal static Keyword ReadyToFireStoreKey;
    internal static Keyword EntranceModelCoreKey;
    internal static Keyword FieldHistoryKey;
    internal static Keyword PlainStoreKey;
    internal static Keyword OldUsernameKey;
    internal static Keyword OnGoingKey;
    internal static Keyword UsernameKey;
    internal static Keyword LegacyGameHistoryKey;
    internal static Keyword ReadyToFireKey;
    internal static Keyword LoadStoreKey;
    internal static Keyword DbAssocKey;
    internal static Keyword StoreFieldHistoryKey;
    internal static Keyword StoreOnGoingKey;
    internal static Keyword DbTxKey;
    internal static Var VecVar;
    internal static Var IsSeqVar;
    internal static Var IntoVar;
    internal static Var SeqVar;
    internal static Var NotEqualVar;

    static AuthUpdateHandler()
    {
        LegacyGameHistoryStoreKey = Keyword.intern("store-key", "legacy-game-history");
        ReadyToFireStoreKey = Keyword.intern("store-key", "ready-to-fire");
        EntranceModelCoreKey = Keyword.intern("nornerio.integrated-client.design.field-queue", "entrance-model-core");
        FieldHistoryKey = Keyword.intern("nornerio.integrated-client.design.field-queue", "field-history");
        PlainStoreKey = Keyword.intern(null, "store-key");
        OldUsernameKey = Keyword.intern(null, "old-username");
        OnGoingKey = Keyword.intern("nornerio.integrated-client.design.field-queue", "on-going");
        UsernameKey = Keyword.intern(null, "username");
        LegacyGameHistoryKey = Keyword.intern("nornerio.integrated-client.design.field-queue", "legacy-game-history");
        ReadyToFireKey = Keyword.intern("nornerio.integrated-client.design.field-queue", "ready-to-fire");
        LoadStoreKey = Keyword.intern(null, "f-load-store");
        DbAssocKey = Keyword.intern("db", "assoc");
        StoreFieldHistoryKey = Keyword.intern("store-key", "field-history");
        StoreOnGoingKey = Keyword.intern("store-key", "on-going");
        DbTxKey = Keyword.intern(null, "db-tx");
        VecVar = RT.var("clojure.core", "vec");
        IsSeqVar = RT.var("clojure.core", "seq?");
        IntoVar = RT.var("clojure.core", "into");
        SeqVar = RT.var("clojure.core", "seq");
        NotEqualVar = RT.var("clojure.core", "not=");
    }

    public override object invoke(object store_args, object auth_args)
    {
        object store_is_seq = ((IFn)(IsSeqVar.getRawRoot())).invoke(store_args);
        object store_map = (((null != store_is_seq) && !((store_is_seq is bool) && !((bool)(store_is_seq)))) ? ((object)(PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(store_args)))) : ((object)(store_args)));
        // f-load-store is only invoked inside the changed branch, so it may be absent when the
        // usernames match. Otherwise it must be callable; it is called with a map holding a single
        // :store-key entry.
        object f_load_store = RT.get(store_map, LoadStoreKey);
        object auth_is_seq = ((IFn)(IsSeqVar.getRawRoot())).invoke(auth_args);
        object auth_map = (((null != auth_is_seq) && !((auth_is_seq is bool) && !((bool)(auth_is_seq)))) ? ((object)(PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(auth_args)))) : ((object)(auth_args)));
        object old_username = RT.get(auth_map, OldUsernameKey);
        object username = RT.get(auth_map, UsernameKey);
        // not= compares by value, so equal strings, or two nil usernames, count as unchanged and
        // give nil, meaning no transaction. Example: old-username nil and username "a" differ, so
        // the store is reloaded.
        object user_changed = ((IFn)(NotEqualVar.getRawRoot())).invoke(old_username, username);
        object result;
        if (((null != user_changed) && !((user_changed is bool) && !((bool)(user_changed)))))
        {
            // vec turns a nil load into an empty vector, so ready-to-fire and on-going are vectors
            // after every reload.
            object ready_to_fire = ((IFn)(VecVar.getRawRoot())).invoke(((IFn)(f_load_store)).invoke(RT.mapUniqueKeys(new object[] { PlainStoreKey, ReadyToFireStoreKey })));
            object on_going = ((IFn)(VecVar.getRawRoot())).invoke(((IFn)(f_load_store)).invoke(RT.mapUniqueKeys(new object[] { PlainStoreKey, StoreOnGoingKey })));
            // into {} turns a nil load into an empty map and accepts any collection of key/value
            // pairs, so both history values end up as maps.
            object field_history = ((IFn)(IntoVar.getRawRoot())).invoke(PersistentArrayMap.EMPTY, ((IFn)(f_load_store)).invoke(RT.mapUniqueKeys(new object[] { PlainStoreKey, StoreFieldHistoryKey })));
            object legacy_game_history = ((IFn)(IntoVar.getRawRoot())).invoke(PersistentArrayMap.EMPTY, ((IFn)(f_load_store)).invoke(RT.mapUniqueKeys(new object[] { PlainStoreKey, LegacyGameHistoryStoreKey })));
            // The steps come in a fixed order: ready-to-fire, on-going, entrance-model-core set to
            // nil, field-history, then legacy-game-history. Each assoc targets the field-queue
            // namespaced key, while the loads used the store-key namespace.
            result = RT.mapUniqueKeys(new object[] { DbTxKey, RT.vector(new object[] {
                RT.vector(new object[] { DbAssocKey, ReadyToFireKey, ready_to_fire }),
                RT.vector(new object[] { DbAssocKey, OnGoingKey, on_going }),
                RT.vector(new object[] { DbAssocKey, EntranceModelCoreKey, null }),
                RT.vector(new object[] { DbAssocKey, FieldHistoryKey, field_history }),
                RT.vector(new object[] { DbAssocKey, LegacyGameHistoryKey, legacy_game_history }) }) });
        }
        else
        {
            result = null;
        }
        return result;
    }

    public override bool HasArity(int n)
    {
        if (n == 2) return true;
        return false;
    }
}
