/// <summary>
/// Sets up the nornerio.event.state namespace by running three steps in a fixed order. The first
/// step switches *ns* to it, refers clojure.core and records it in *loaded-libs*. The second
/// defines apis as the vector of fn names each state namespace must supply. The third binds system
/// to an ApiBindingLoader, which reads apis whenever it is called.
/// </summary>
public static class StateInitializer
{
    public static void Initialize()
    {
        nornerio.event_expr_0.eval();
        nornerio.@event.state_expr_0.eval();
        nornerio.@event.state_expr_1.eval();
    }
}

namespace nornerio
{
    public static class event_expr_0
    {
        public static void eval()
        {
            ((clojure.lang.IFn)clojure.lang.RT.@var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "nornerio.event.state"));
            ((clojure.lang.IFn)new ReferCoreFunction()).invoke();
            // The loaded-libs update runs in a transaction, so require later treats this namespace
            // as already loaded.
            clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new StateVarLookup());
        }
    }
}
namespace nornerio.@event
{
    public static class state_expr_0
    {
        public static void eval()
        {
            clojure.lang.Var v = clojure.lang.RT.@var("nornerio.event.state", "apis");
            // Each keyword here is later turned into a name, such as "get-state", that is looked
            // up in the chosen state namespace.
            v.bindRoot(clojure.lang.RT.vector(clojure.lang.Keyword.intern((string)null, "get-state"), clojure.lang.Keyword.intern((string)null, "set-state")));
            v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "doc"), "The fns every state namespace defines over its store: (get-state store k), (set-state store k v)"));
        }
    }
}
namespace nornerio.@event
{
public static class state_expr_1 {
    public static void eval() {
        clojure.lang.Var v = clojure.lang.RT.var("nornerio.event.state", "system");
        // After this binding, calling (system config) runs ApiBindingLoader.invoke with that
        // config.
        v.bindRoot(new ApiBindingLoader());
        v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "config"))}), clojure.lang.Keyword.intern(null, "doc"), "The state of an app: the store its :state-type namespace makes from config, with each api bound to it"));
    }
}
}
