/// <summary>
/// Routes a two-argument higher-than call to an implementation chosen only by the first argument's
/// runtime class. The second argument is passed along untouched. The MethodImplCache set by
/// HigherThanFactory is checked first. On a miss, clojure.core/-cache-protocol-fn gets this
/// dispatcher, the first argument, the Combination interface and TargetFn, and its result is
/// invoked with both arguments.
/// </summary>
public class HigherThanDispatcher : clojure.lang.AFunction {
    internal static clojure.lang.Var CacheProtocolFnVar;
    internal clojure.lang.IFn TargetFn;
    static HigherThanDispatcher() {
        CacheProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
    }
    public HigherThanDispatcher() {
    }
    public override object invoke(object combination, object other) {
        clojure.lang.MethodImplCache cache = ((clojure.lang.AFunction)(object)this).__methodImplCache;
        clojure.lang.IFn fn = cache.fnFor(clojure.lang.Util.classOf(combination));
        return (object)fn != null ? (object)((clojure.lang.IFn)(object)fn).invoke(combination, other) : (object)((clojure.lang.IFn)(object)((clojure.lang.IFn)CacheProtocolFnVar.getRawRoot()).invoke((object)this, combination, (object)typeof(nornerio.gd.combination.Combination), (object)TargetFn)).invoke(combination, other);
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
