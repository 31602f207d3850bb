/// <summary>
/// Builds the dispatching function for the replace protocol method from a MethodImplCache. A new
/// ReplaceFunction becomes TargetFn of a fresh ReplaceDispatcher, and the supplied cache is stored
/// on it before it is returned. Any argument other than a MethodImplCache throws
/// InvalidCastException at the cast.
/// </summary>
public class ReplaceFactory : clojure.lang.AFunction {
    internal static clojure.lang.Var CacheProtocolFnVar;
    static ReplaceFactory() {
        CacheProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
    }
    public ReplaceFactory() {
    }
    public override clojure.lang.AFunction invokeTyped(object cache) {
        clojure.lang.IFn target = new ReplaceFunction();
        ReplaceDispatcher dispatcher = new ReplaceDispatcher();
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
