using System.Reflection.Emit;

using RT = clojure.lang.RT;
using Var = clojure.lang.Var;
using Namespace = clojure.lang.Namespace;
using Symbol = clojure.lang.Symbol;
using Keyword = clojure.lang.Keyword;
using APersistentMap = clojure.lang.APersistentMap;
using PersistentArrayMap = clojure.lang.PersistentArrayMap;
using LispReader = clojure.lang.LispReader;
using IFn = clojure.lang.IFn;

public class RegisterLoadedLib : clojure.lang.AFunction {
    internal static readonly Var DerefVar;
    internal static readonly Var CommuteVar;
    internal static readonly Var ConjVar;

    static RegisterLoadedLib() {
        DerefVar = RT.var("clojure.core", "deref");
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public RegisterLoadedLib() {}

    /// <summary>
    /// commute needs a running transaction, which is why effect_expr_0 calls this through
    /// LockingTransaction.runInTransaction. Deref of the var yields the ref, and conj adds the
    /// symbol to the set the ref holds; nothing changes if the symbol is already there.
    /// </summary>
    public override object invoke() { return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (object)Symbol.intern((string)null, "nornerio.prop.effect.impl")); }

    public override bool HasArity(int k) {
        if(k != 0)
            return false;

        return true;
    }
}
