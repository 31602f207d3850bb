/*
 * Refers all public clojure.core vars into the current namespace inside an empty thread-binding
 * frame, which is popped in finally even if refer throws; it returns nil.
 */
using clojure.lang;

public class ReferCoreFunction : AFunction
{
    internal static readonly Var ReferVar = RT.var("clojure.core", "refer");

    public override object invoke()
    {
        object result;
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try { ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern((string)null, "clojure.core")); result = null;}
        finally { Var.popThreadBindings(); }
        return result;
    }

    public override bool HasArity(int i)
    {
        if (i != 0)
        return false;
        return true;
    }

}
