/*
 * Merges a batch of reply entities into stored values using the event's pull pattern, then hands
 * the merged entities to full-update to build the db transaction.
 */
using clojure.lang;

public class PatternUpdateFx : AFunction {
    internal static Var FullUpdateFn = RT.var("nornerio.data-sync.sync-source.prop", "full-update");
    internal static Var PartialFn = RT.var("clojure.core", "partial");
    internal static Var CompFn = RT.var("clojure.core", "comp");
    internal static Var MapFn = RT.var("clojure.core", "map");
    internal static Var FetchPatternFn = RT.var("nornerio.data-sync.sync-source.prop", "fetch-pattern");
    internal static Var PatternUpdateFn = RT.var("nornerio.data-sync.sync-source.prop", "pattern-update");

    public override object invoke(object storeKey, object idKey, object keyFn, object coll, object @event) {
        // partial fixes the pattern, leaving a function of the old value and the new entity.
        object updateFn = ((IFn)PartialFn.getRawRoot()).invoke(PatternUpdateFn.getRawRoot(), ((IFn)FetchPatternFn.getRawRoot()).invoke(@event));
        // comp runs right to left: idKey reads each entity's id, then keyFn's result for that id
        // becomes the old value.
        object keys = ((IFn)MapFn.getRawRoot()).invoke(((IFn)CompFn.getRawRoot()).invoke(keyFn, idKey), coll);
        // map walks keys and coll in step, pairing each old value with its own entity; both
        // sequences stay lazy here.
        object updates = ((IFn)MapFn.getRawRoot()).invoke(updateFn, keys, coll);
        return ((IFn)FullUpdateFn.getRawRoot()).invoke(storeKey, idKey, updates);
    }

    public override bool HasArity(int arity) {
        return arity == 5;
    }
}
