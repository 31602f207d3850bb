/// <summary>
/// Creates a new player-count dispatcher on every call. invokeTyped links a fresh PlayerCountFn as
/// the dispatcher's PlayerCountImpl and installs the argument as its method cache, which must be a
/// MethodImplCache or the cast throws. invoke only forwards to invokeTyped, and only arity 1 is
/// reported.
/// </summary>
public class PlayerCountDispatchFactory : clojure.lang.AFunction
{

    internal static clojure.lang.Var _cache_protocol_fn;


    static PlayerCountDispatchFactory()
    {
        PlayerCountDispatchFactory._cache_protocol_fn = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public PlayerCountDispatchFactory()
      : base()
    {
    }

    public virtual clojure.lang.AFunction invokeTyped(object cache)
    {
        clojure.lang.IFn impl = new PlayerCountFn();
        PlayerCountDispatch dispatch = new PlayerCountDispatch();
        dispatch.PlayerCountImpl = impl;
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
