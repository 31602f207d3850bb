/*
 * Passes its one argument to the var n-m-any-p with the longs 2, 2 and 1 and returns that result.
 * TwoTwoOneCandidates gives it to invoke-onmaps.
 */
using clojure.lang;

public class TwoTwoOneMatcher : AFunction
{
    internal static Var MatchOnmap;

    static TwoTwoOneMatcher()
    {
        MatchOnmap = RT.var("norsavel.poker-utils.combination.onmap", "n-m-any-p");
    }

    public override object invoke(object f)
    {
        return ((IFn)MatchOnmap.getRawRoot()).invoke(f, 2L, 2L, 1L);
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
