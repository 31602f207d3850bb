/*
 * Turns a prop-useable reply into a transaction that writes the whole props map back in one
 * :db/assoc, after merging the reply's props into those the context's :db-kv lookup already holds.
 */
using clojure.lang;

public class PropUseableEffect : AFunction {
    internal static Keyword DbKvKey = Keyword.intern((string)null, "db-kv");
    internal static Keyword PropIdKey = Keyword.intern("prop", "id");
    internal static Keyword PropsKey = Keyword.intern("nornerio.data-sync.sync-source.prop", "props");
    internal static Keyword DbAssocKey = Keyword.intern("db", "assoc");
    internal static Keyword DbTxKey = Keyword.intern((string)null, "db-tx");
    internal static Keyword PropUseableKey = Keyword.intern("prop", "useable");
    internal static Var IntoFn = RT.var("clojure.core", "into");
    internal static Var JuxtFn = RT.var("clojure.core", "juxt");
    internal static Var IdentityFn = RT.var("clojure.core", "identity");
    internal static Var SingleValidRespFn = RT.var("nornerio.data-sync.sync-source.prop", "single-valid-resp");
    internal static Var SeqFn = RT.var("clojure.core", "seq");
    internal static Var MapFn = RT.var("clojure.core", "map");
    internal static Var SeqPredFn = RT.var("clojure.core", "seq?");

    /// <summary>
    /// Dispatch passes context and event, so only arity two is accepted.
    /// </summary>
    /// <summary>
    /// The props a prop-useable reply lists are kept among the user's props by :prop/id.
    /// </summary>
    public override object invoke(object ctx, object ev) {
        // A context passed as a keyword-argument seq becomes a hash map; a map context is used
        // unchanged.
        object sys = RT.booleanCast(((IFn)SeqPredFn.getRawRoot()).invoke(ctx)) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke(ctx)) : ctx;
        object useable = ((IFn)SingleValidRespFn.getRawRoot()).invoke(ev, PropUseableKey);
        if (!RT.booleanCast(useable))
            return null;
        // The context's :db-kv value is called as a function with the store key, so it must be
        // present and callable; a nil result starts from an empty map.
        object held = ((IFn)RT.get(sys, DbKvKey)).invoke(PropsKey);
        // Each prop becomes an [id prop] pair, and into overwrites held props with the same id;
        // among duplicate ids the last wins. Example: held {1 a} and reply [{:prop/id 1} {:prop/id
        // 2}] give {1 {:prop/id 1}, 2 {:prop/id 2}}.
        object props = ((IFn)IntoFn.getRawRoot()).invoke(held ?? PersistentArrayMap.EMPTY, ((IFn)MapFn.getRawRoot()).invoke(((IFn)JuxtFn.getRawRoot()).invoke(PropIdKey, IdentityFn.getRawRoot()), useable));
        return RT.mapUniqueKeys(DbTxKey, RT.vector(RT.vector(DbAssocKey, PropsKey, props)));
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
