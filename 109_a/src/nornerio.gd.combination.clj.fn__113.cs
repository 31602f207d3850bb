/// <summary>
/// Routes a one-argument strength call to the implementation for the argument's runtime class. The
/// MethodImplCache installed by StrengthFactory is checked first. On a miss,
/// clojure.core/-cache-protocol-fn gets this dispatcher, the argument, the Combination interface
/// and TargetFn, and the function it returns is then invoked with the same argument.
/// </summary>
public class StrengthDispatcher : clojure.lang.AFunction {
    internal static clojure.lang.Var CacheProtocolFnVar;
    internal clojure.lang.IFn TargetFn;
    static StrengthDispatcher() {
        CacheProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
    }
    public StrengthDispatcher() {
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
