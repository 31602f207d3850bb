/*
 * A zero-argument Clojure function that commutes conj onto *loaded-libs*, adding the symbol
 * norsavel.poker-utils.combination.rank to that set.
 */
using clojure.lang;
public class RefUpdateFunction : AFunction
{
    readonly static internal Var DerefVar,CommuteVar,ConjVar;
    static RefUpdateFunction(){DerefVar = RT.var("clojure.core", "deref");CommuteVar = RT.var("clojure.core", "commute");ConjVar = RT.var("clojure.core", "conj");}
    public override object invoke()
    {
        // deref yields the Var's value, which commute needs to be a ref, and commute only succeeds
        // inside a running transaction.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "norsavel.poker-utils.combination.rank"));
    }
    public override bool HasArity(int n)
    {
        return n == 0;
    }
}
