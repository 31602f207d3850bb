/*
 * One reduce-kv step: for pattern key k with sub-pattern v, it assocs onto the accumulator m what
 * MergeFn makes of v together with old's and new's values at k.
 */
using clojure.lang;

public class MergeKeyValues : AFunction {
    internal static Var AssocFn = RT.var("clojure.core", "assoc");

    internal object MergeFn;
    internal object old;
    internal object @new;

    public override object invoke(object m, object k, object v) {
        return ((IFn)AssocFn.getRawRoot()).invoke(m, k, ((IFn)MergeFn).invoke(v, RT.get(old, k), RT.get(@new, k)));
    }

    public override bool HasArity(int arity) {
        return arity == 3;
    }
}
