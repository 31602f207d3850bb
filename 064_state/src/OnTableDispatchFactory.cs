/// <summary>
/// Creates a new on-table dispatcher per call. invokeTyped links a fresh OnTableFn as the
/// dispatcher's OnTableImpl and installs the argument as its method cache, which must be a
/// MethodImplCache or the cast throws. invoke only forwards, and only arity 1 is reported.
/// </summary>
public class OnTableDispatchFactory : clojure.lang.AFunction
{

    internal static clojure.lang.Var _cache_protocol_fn;


    static OnTableDispatchFactory()
    {
        OnTableDispatchFactory._cache_protocol_fn = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public OnTableDispatchFactory()
      : base()
    {
    }

    public virtual clojure.lang.AFunction invokeTyped(object cache)
    {
        clojure.lang.IFn impl = new OnTableFn();
        OnTableDispatch dispatch = new OnTableDispatch();
        dispatch.OnTableImpl = impl;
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
