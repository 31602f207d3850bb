/// <summary>
/// Refers every public var of clojure.core into the current namespace, inside its own
/// thread-binding frame.
/// </summary>
public class ReferCoreFunction : clojure.lang.AFunction
{
    static internal clojure.lang.Var ReferVar;
    static ReferCoreFunction()
    {
        ReferVar = clojure.lang.RT.@var("clojure.core", "refer");
    }

    public ReferCoreFunction()
    { }

    public override object invoke()
    {
        // The empty frame is pushed here and popped in finally. This leaves the thread's dynamic
        // bindings as they were, even if refer throws.
        clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)clojure.lang.PersistentArrayMap.EMPTY);
        try
        {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke((object)clojure.lang.Symbol.intern((string)null, "clojure.core"));
            return null;
        }
        finally
        {
            clojure.lang.Var.popThreadBindings();
        }
    }

    public override bool HasArity(int ap)
    {
        if (ap != 0)
            return false;
        return true;
    }
}
