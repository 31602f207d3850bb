/// <summary>
/// Builds a new break-rules dispatcher on every call. invokeTyped creates a fresh BreakRulesFn,
/// stores it as the dispatcher's BreakRulesImpl, and installs the argument as the dispatcher's
/// method cache. The argument must be a MethodImplCache or the cast throws. invoke only forwards to
/// invokeTyped, and only arity 1 is reported.
/// </summary>
public class BreakRulesDispatchFactory : clojure.lang.AFunction
{

    internal static clojure.lang.Var _cache_protocol_fn;


    static BreakRulesDispatchFactory()
    {
        BreakRulesDispatchFactory._cache_protocol_fn = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public BreakRulesDispatchFactory()
      : base()
    {
    }

    public virtual clojure.lang.AFunction invokeTyped(object cache)
    {
        clojure.lang.IFn impl = new BreakRulesFn();
        BreakRulesDispatch dispatch = new BreakRulesDispatch();
        dispatch.BreakRulesImpl = impl;
        clojure.lang.AFunction fn = (clojure.lang.AFunction) dispatch;
        fn.__methodImplCache = (clojure.lang.MethodImplCache) cache;
        return fn;
    }

    public override object invoke(object cache)
    {
        return (object) this.invokeTyped(cache);
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
            return false;
        return true;
    }

}
