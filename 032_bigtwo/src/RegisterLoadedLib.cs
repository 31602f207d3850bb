/*
 * Meant to run as a transaction body: it dereferences the *loaded-libs* var to reach the ref it
 * holds, then commutes conj of the namespace symbol onto that ref.
 */
using System.Runtime.CompilerServices;
using clojure.lang;

/// <summary>
/// Adds norsavel.big-two.utils to *loaded-libs*, so a later require of it does not load it again.
/// </summary>
public class RegisterLoadedLib : clojure.lang.AFunction
{
    internal static clojure.lang.Var CommuteVar;

    internal static clojure.lang.Var ConjVar;

    internal static clojure.lang.Var DerefVar;

    static RegisterLoadedLib()
    {
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    }

    public RegisterLoadedLib()
    {
    }

    public override object invoke()
    {
        // commute needs a running transaction, so this must be called through
        // LockingTransaction.runInTransaction. Conj onto the set leaves it unchanged if the symbol
        // is already there.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern(null, "norsavel.big-two.utils"));
    }

    /// <summary>
    /// Only the zero-argument call is supported.
    /// </summary>
    public override bool HasArity(int t)
    {
        if (t != 0)
        {
            return false;
        }
        return true;
    }
}
