/// <summary>
/// Builds the dispatching function for the cards protocol method from a MethodImplCache. A new
/// CardsFunction becomes TargetFn of a fresh CardsDispatcher, which receives the given cache before
/// it is returned. An argument that is not a MethodImplCache throws InvalidCastException at the
/// cast.
/// </summary>
public class CardsFactory : clojure.lang.AFunction {
    internal static clojure.lang.Var CacheProtocolFnVar;
    static CardsFactory() {
        CacheProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
    }
    public CardsFactory() {
    }
    public override clojure.lang.AFunction invokeTyped(object cache) {
        clojure.lang.IFn target = new CardsFunction();
        CardsDispatcher dispatcher = new CardsDispatcher();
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
