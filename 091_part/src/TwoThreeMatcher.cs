/*
 * Passes its one argument to the var n-any-m with the longs 2 and 3, the reverse of
 * ThreeTwoMatcher's order. TwoThreeCandidates hands it to invoke-onmaps.
 */
using clojure.lang;

public class TwoThreeMatcher : AFunction
{
    internal static Var MatchOnmap;

    static TwoThreeMatcher()
    {
        MatchOnmap = RT.var("norsavel.poker-utils.combination.onmap", "n-any-m");
    }

    public override object invoke(object f)
    {
        return ((IFn)MatchOnmap.getRawRoot()).invoke(f, 2L, 3L);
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
