/// <summary>
/// Builds the two-argument dispatching function for the higher-than protocol method from a
/// MethodImplCache. A new HigherThanFunction becomes TargetFn of a fresh HigherThanDispatcher, and
/// the given cache is installed before it is returned. A non-MethodImplCache argument throws
/// InvalidCastException at the cast.
/// </summary>
public class HigherThanFactory : clojure.lang.AFunction {
    internal static clojure.lang.Var CacheProtocolFnVar;
    static HigherThanFactory() {
        CacheProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
    }
    public HigherThanFactory() {
    }
    public override clojure.lang.AFunction invokeTyped(object cache) {
        clojure.lang.IFn target = new HigherThanFunction();
        HigherThanDispatcher dispatcher = new HigherThanDispatcher();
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
