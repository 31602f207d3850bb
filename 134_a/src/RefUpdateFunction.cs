/*
 * Records the norsavel.big-two-api namespace as loaded by conj-ing its symbol onto the ref held in
 * *loaded-libs*.
 */
using clojure.lang;

public class RefUpdateFunction : AFunction
{
    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;

    static RefUpdateFunction()
    {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }

    public override object invoke()
    {
        // commute only works inside an active transaction, so invoke must run within one. The var
        // is dereferenced first to reach the ref itself.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "norsavel.big-two-api"));
    }

    public override bool HasArity(int num)
    {
        bool result;
        if (num != 0)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }
}
