/*
 * A zero-argument function that refers clojure.core into the current namespace, then requires the
 * effect and event namespaces under the aliases ef and ev and refers fnk from zalnotia.fun-map. It
 * returns whatever require returns.
 */
using clojure.lang;

public class LoadNamespaces : AFunction
{
    static LoadNamespaces()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }
    internal static Var ReferVar, RequireVar;
    public override object invoke()
    {
        // Pushing a binding frame here allows refer and require to set thread-bound vars during
        // loading.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            return ((IFn)RequireVar.getRawRoot())
                .invoke(RT.vector(Symbol.intern(null, "nornerio.data-sync.effect"), Keyword.intern(null, "as"),
                    Symbol.intern(null, "ef")),
                    RT.vector(Symbol.intern(null, "nornerio.data-sync.event"), Keyword.intern(null, "as"), Symbol.intern(null, "ev")),
                    RT.vector(Symbol.intern(null, "zalnotia.fun-map"), Keyword.intern(null, "refer"),
                        RT.vector(Symbol.intern(null, "fnk"))));
        }
        finally
        {
            // The finally block pops the frame even if require throws, which keeps thread bindings
            // balanced.
            Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity)
    {
        if (arity != 0)
            return false;
        return true;
    }
}
