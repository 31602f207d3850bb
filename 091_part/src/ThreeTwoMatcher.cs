/*
 * One-argument function that passes its argument to the var n-any-m with the longs 3 and 2 and
 * returns that result. ThreeTwoCandidates gives it to invoke-onmaps.
 */
using clojure.lang;

public class ThreeTwoMatcher : AFunction
{
    internal static Var MatchOnmap;

    static ThreeTwoMatcher()
    {
        MatchOnmap = RT.var("norsavel.poker-utils.combination.onmap", "n-any-m");
    }

    public override object invoke(object f)
    {
        return ((IFn)MatchOnmap.getRawRoot()).invoke(f, 3L, 2L);
    }

    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
}
