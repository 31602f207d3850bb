/// <summary>
/// Builds the dispatching function for the type protocol method from a MethodImplCache. It wraps a
/// new TypeFunction as TargetFn in a fresh TypeDispatcher and installs the given cache on it before
/// returning it. An argument that is not a MethodImplCache makes the cast throw
/// InvalidCastException.
/// </summary>
public class TypeFactory : clojure.lang.AFunction {
    internal static clojure.lang.Var CacheProtocolFnVar;
    static TypeFactory() {
        CacheProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
    }
    public TypeFactory() {
    }
    public override clojure.lang.AFunction invokeTyped(object cache) {
        clojure.lang.IFn target = new TypeFunction();
        TypeDispatcher dispatcher = new TypeDispatcher();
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
