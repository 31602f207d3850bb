/// <summary>
/// Builds the dispatching function for the as-cards protocol method from a MethodImplCache. A new
/// AsCardsFunction becomes TargetFn of a fresh AsCardsDispatcher, and the given cache is set on it
/// before it is returned. An argument that is not a MethodImplCache throws InvalidCastException at
/// the cast.
/// </summary>
public class AsCardsFactory : clojure.lang.AFunction {
    internal static clojure.lang.Var CacheProtocolFnVar;
    static AsCardsFactory() {
        CacheProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
    }
    public AsCardsFactory() {
    }
    public override clojure.lang.AFunction invokeTyped(object cache) {
        clojure.lang.IFn target = new AsCardsFunction();
        AsCardsDispatcher dispatcher = new AsCardsDispatcher();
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
