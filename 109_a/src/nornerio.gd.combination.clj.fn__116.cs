/// <summary>
/// Builds the dispatching function for the strength protocol method from a MethodImplCache. A new
/// StrengthFunction becomes TargetFn of a fresh StrengthDispatcher, and the given cache is set on
/// it before it is returned. Passing anything other than a MethodImplCache throws
/// InvalidCastException at the cast.
/// </summary>
public class StrengthFactory : clojure.lang.AFunction {
    internal static clojure.lang.Var CacheProtocolFnVar;
    static StrengthFactory() {
        CacheProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
    }
    public StrengthFactory() {
    }
    public override clojure.lang.AFunction invokeTyped(object cache) {
        clojure.lang.IFn target = new StrengthFunction();
        StrengthDispatcher dispatcher = new StrengthDispatcher();
        dispatcher.TargetFn = target;
        clojure.lang.AFunction function = (clojure.lang.AFunction)(object)dispatcher;
        function.__methodImplCache = (clojure.lang.MethodImplCache)cache;
        return function;
    }
    public override object invoke(object cache) {
        return invokeTyped(cache);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
