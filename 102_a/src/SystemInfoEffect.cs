/*
 * Turns a system-info reply into a transaction storing the reply's info map, extended with a
 * :delta offset, under ::system-info with a single :db/assoc.
 */
using clojure.lang;

public class SystemInfoEffect : AFunction {
    internal static Keyword SystemInfoKey = Keyword.intern("system", "info");
    internal static Keyword DbAssocKey = Keyword.intern("db", "assoc");
    internal static Keyword DeltaKey = Keyword.intern((string)null, "delta");
    internal static Keyword SystemInfoPropKey = Keyword.intern("nornerio.data-sync.sync-source.prop", "system-info");
    internal static Keyword SystemNowKey = Keyword.intern("system", "now");
    internal static Keyword DbTxKey = Keyword.intern((string)null, "db-tx");
    internal static Keyword EpochTimeKey = Keyword.intern((string)null, "f-epoch-time");
    internal static Var MinusFn = RT.var("clojure.core", "-");
    internal static Var SingleValidRespFn = RT.var("nornerio.data-sync.sync-source.prop", "single-valid-resp");
    internal static Var AssocFn = RT.var("clojure.core", "assoc");
    internal static Var SeqFn = RT.var("clojure.core", "seq");
    internal static Var SeqPredFn = RT.var("clojure.core", "seq?");

    /// <summary>
    /// Matches the two-argument (ctx, event) call shape the multimethod uses for every handler
    /// here.
    /// </summary>
    /// <summary>
    /// The system info of a reply is kept with :delta, the prop server's :system/now less the
    /// client's epoch time.
    /// </summary>
    public override object invoke(object ctx, object ev) {
        // A context passed as a keyword-argument seq becomes a hash map; a map context is used
        // unchanged.
        object sys = RT.booleanCast(((IFn)SeqPredFn.getRawRoot()).invoke(ctx)) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke(ctx)) : ctx;
        object info = ((IFn)SingleValidRespFn.getRawRoot()).invoke(ev, SystemInfoKey);
        // A nil or false reply gives no effects.
        if (!RT.booleanCast(info))
            return null;
        // :f-epoch-time must be a zero-argument function; it is called when the reply is handled,
        // not when the request was sent.
        object epoch = RT.get(sys, EpochTimeKey);
        // Without a truthy :f-epoch-time the delta is nil but is still assoc'd. Example:
        // :system/now 1000 and an epoch function returning 940 give :delta 60.
        object delta = RT.booleanCast(epoch) ? ((IFn)MinusFn.getRawRoot()).invoke(RT.get(info, SystemNowKey), ((IFn)epoch).invoke()) : null;
        // The whole ::system-info value is replaced, so nothing from an earlier reply is kept.
        return RT.mapUniqueKeys(DbTxKey, RT.vector(RT.vector(DbAssocKey, SystemInfoPropKey, ((IFn)AssocFn.getRawRoot()).invoke(info, DeltaKey, delta))));
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
