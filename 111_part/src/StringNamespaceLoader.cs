/*
 * Inside a fresh thread-binding frame, refers clojure.core and requires clojure.string under the
 * alias s. The finally block pops that frame even when require throws.
 */
using clojure.lang;

public class StringNamespaceLoader : AFunction
{
    internal static Var ReferVar;
    internal static Var RequireVar;

    static StringNamespaceLoader()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public override object invoke()
    {
        // Pushing an empty map still opens a frame, which the pop in finally closes; without this
        // push, the pop would remove a frame that belongs to the caller.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));

            return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "clojure.string"), Keyword.intern(null, "as"),
                Symbol.intern(null, "s")));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }

    public override bool HasArity(int arity)
    {
        return arity == 0;
    }
}
