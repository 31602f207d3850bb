/// <summary>
/// Routes a one-argument as-cards call to the implementation for the argument's runtime class. The
/// MethodImplCache set by AsCardsFactory is consulted first. On a miss,
/// clojure.core/-cache-protocol-fn receives this dispatcher, the argument, the Combination
/// interface and TargetFn, and the function it returns is invoked with the same argument.
/// </summary>
public class AsCardsDispatcher : clojure.lang.AFunction {
    internal static clojure.lang.Var CacheProtocolFnVar;
    internal clojure.lang.IFn TargetFn;
    static AsCardsDispatcher() {
        CacheProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
    }
    public AsCardsDispatcher() {
    }
    public override object invoke(object combination) {
        clojure.lang.MethodImplCache cache = ((clojure.lang.AFunction)(object)this).__methodImplCache;
        clojure.lang.IFn fn = cache.fnFor(clojure.lang.Util.classOf(combination));
        return (object)fn != null ? (object)((clojure.lang.IFn)(object)fn).invoke(combination) : (object)((clojure.lang.IFn)(object)((clojure.lang.IFn)CacheProtocolFnVar.getRawRoot()).invoke((object)this, combination, (object)typeof(nornerio.gd.combination.Combination), (object)TargetFn)).invoke(combination);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
