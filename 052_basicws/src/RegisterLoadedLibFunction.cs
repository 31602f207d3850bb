/*
 * A zero-argument function that adds the pull-response namespace symbol to the set held by
 * clojure.core's *loaded-libs* ref, using commute with conj.
 */
using Clojure = clojure.lang;

public class RegisterLoadedLibFunction : Clojure.AFunction {
    /// <summary>
    /// The Vars are looked up once, when the class initializes, but their roots are read on every
    /// call.
    /// </summary>
    internal static readonly Clojure.Var DerefVar = Clojure.RT.var("clojure.core", "deref");
    internal static readonly Clojure.Var CommuteVar = Clojure.RT.var("clojure.core", "commute");
    internal static readonly Clojure.Var ConjVar = Clojure.RT.var("clojure.core", "conj");

    public RegisterLoadedLibFunction(){
    }

    public override object invoke() {
        // The deref yields the ref, and commute then conjoins the symbol onto it; commute needs a
        // running transaction, which handle_event_expr_0 supplies.
        return ((Clojure.IFn)CommuteVar.getRawRoot()).invoke(((Clojure.IFn)DerefVar.getRawRoot()).invoke(Clojure.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Clojure.Symbol.intern((string)null, "nornerio.data-sync.sync-source.basic-ws.pull-response"));
    }

    public override bool HasArity(int n) {
        if (n == 0)
            return true;
        return false;
    }
}
