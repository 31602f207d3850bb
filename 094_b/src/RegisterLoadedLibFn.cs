/*
 * Records nornerio.integrated-client in clojure.core's loaded-libs ref by commuting conj onto it.
 * Commute only works inside a running transaction, so this function is meant to be passed to
 * LockingTransaction.runInTransaction.
 */
using System.Collections.Concurrent;
using System.Dynamic;
using clojure.lang;

public class RegisterLoadedLibFn : AFunction
{
    internal static readonly Var CommuteVar;
    internal static readonly Var ConjVar;
    internal static readonly Var DerefVar;

    static RegisterLoadedLibFn()
    {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }

    public RegisterLoadedLibFn()
    {
    }

    public override object invoke()
    {
        // Deref of the var yields the ref itself; commute then conjs the symbol into that ref's
        // set. A duplicate symbol leaves the set unchanged.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern((string)null, "nornerio.integrated-client"));
    }

    public override bool HasArity(int arity)
    {
        {
            if (arity == 0)
            {
                return true;
            }
        }
        return false;
    }
}
