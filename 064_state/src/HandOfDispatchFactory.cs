/// <summary>
/// Creates a new hand-of dispatcher per call. invokeTyped pairs a fresh HandOfFn with a new
/// HandOfDispatch as its HandOfImpl and installs the argument as the method cache, which must be a
/// MethodImplCache or the cast throws. invoke only forwards, and only arity 1 is reported.
/// </summary>
public class HandOfDispatchFactory : clojure.lang.AFunction
{

    internal static clojure.lang.Var _cache_protocol_fn;


    static HandOfDispatchFactory()
    {
        HandOfDispatchFactory._cache_protocol_fn = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public HandOfDispatchFactory()
      : base()
    {
    }

    public virtual clojure.lang.AFunction invokeTyped(object cache)
    {
        clojure.lang.IFn impl = new HandOfFn();
        HandOfDispatch dispatch = new HandOfDispatch();
        dispatch.HandOfImpl = impl;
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
