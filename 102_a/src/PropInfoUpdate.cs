/*
 * Prop variant of update-fx: reads the :f-prop-info function from args and passes it on with
 * ::props as store key and :prop/id as id key, together with the collection and event.
 */
using clojure.lang;

public class PropInfoUpdate : AFunction {
    internal static Keyword FPropInfoKey = Keyword.intern((string)null, "f-prop-info");
    internal static Keyword PropIdKey = Keyword.intern("prop", "id");
    internal static Keyword PropsKey = Keyword.intern("nornerio.data-sync.sync-source.prop", "props");
    internal static Var SeqFn = RT.var("clojure.core", "seq");
    internal static Var UpdateFxFn = RT.var("nornerio.data-sync.sync-source.prop", "update-fx");
    internal static Var SeqPredFn = RT.var("clojure.core", "seq?");

    public override object invoke(object coll, object args, object @event) {
        object isSeq = ((IFn)SeqPredFn.getRawRoot()).invoke(args);
        // Args may arrive as a keyword-argument seq, such as (:f-prop-info f), which becomes
        // {:f-prop-info f}; a map is used as given.
        object options = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)args))
            : args;
        // A missing :f-prop-info entry is passed on as nil.
        object propInfo = RT.get(options, FPropInfoKey);
        return ((IFn)UpdateFxFn.getRawRoot()).invoke(PropsKey, PropIdKey, propInfo, coll, @event);
    }

    public override bool HasArity(int arity) {
        return arity == 3;
    }
}
