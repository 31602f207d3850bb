/*
 * Two-argument reducing step that forwards each call to the aggregate-store var as (context, item,
 * store, key). StoreReducer fills the context and store fields before handing it to reduce.
 */
using Var = clojure.lang.Var;
using IFn = clojure.lang.IFn;

public class AggregateStoreClosure : global::clojure.lang.AFunction
{
    internal static readonly Var AggregateStoreVar;
    internal object context;
    internal object store;

    static AggregateStoreClosure() {
        AggregateStoreVar = clojure.lang.RT.var("nornerio.prop.effect.impl", "aggregate-store");
    }

    public AggregateStoreClosure() {}

    public override object invoke(object item, object idx) { return ((IFn)AggregateStoreVar.getRawRoot()).invoke(context, item, store, idx); }

    public override bool HasArity(int k) {
        if(k != 2)
            return false;

        return true;
    }
}
