/*
 * Records the request namespace's symbol in clojure.core's *loaded-libs*. It dereferences that var
 * to reach the ref, then commutes conj onto the ref, so a later require of the namespace treats it
 * as already loaded.
 */
using clojure.lang;

public class RefHelpers : AFunction
{
    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;

    static RefHelpers()
    {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }

    public override object invoke()
    {
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.data-sync.effect.request"));
    }

    public override bool HasArity(int arity)
    {
        return arity == 0;
    }
}
