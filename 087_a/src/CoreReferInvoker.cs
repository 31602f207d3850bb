/// <summary>
/// Refers the public clojure.core vars into whatever namespace is current. eqw_expr_7 calls it
/// right after switching to nornerio.eqw.rules, so the refer lands there.
/// </summary>
public class CoreReferInvoker : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Var ReferVar;
    static CoreReferInvoker()
    {
        ReferVar = global::clojure.lang.RT.var("clojure.core", "refer");
    }
    public CoreReferInvoker()
    {
    }
    public override object invoke()
    {
        // The finally block pops this empty binding frame, so the thread's binding stack stays
        // balanced even when refer throws.
        global::clojure.lang.Var.pushThreadBindings(global::clojure.lang.PersistentArrayMap.EMPTY);
        try
        {
            ((global::clojure.lang.IFn)global::CoreReferInvoker.ReferVar.getRawRoot()).invoke(global::clojure.lang.Symbol.intern(null, "clojure.core"));
            return null;
        } finally
        {
            global::clojure.lang.Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }
        return true;
    }
}
