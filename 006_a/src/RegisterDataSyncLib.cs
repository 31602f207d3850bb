/*
 * Adds the symbol nornerio.data-sync to the *loaded-libs* ref by commuting conj.
 */
using clojure.lang;

public class RegisterDataSyncLib : AFunction
{
    static RegisterDataSyncLib()
    {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }
    internal static Var CommuteVar, ConjVar, DerefVar;
    public override object invoke()
    {
        // commute throws IllegalStateException unless it runs inside a transaction. For this
        // reason, callers run this function through LockingTransaction.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")),
            ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.data-sync"));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 0)
            return false;
        return true;
    }
}
