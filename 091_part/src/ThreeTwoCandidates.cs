/*
 * Calls the var invoke-onmaps with a ThreeTwoMatcher, which applies n-any-m with 3 and 2, and with
 * the cards. It then lazily keeps only the items for which NoQuadsOrFullHouseCheck finds neither
 * full-houses nor four-of-a-kind results.
 */
using clojure.lang;

public class ThreeTwoCandidates : AFunction
{
    internal static Var Filter;

    internal static Var FourOfAKind;

    internal static Var Concat;

    internal static Var FullHouses;

    internal static Var MatchOnmap;

    internal static Var InvokeOnmaps;

    internal static Var IsEmpty;

    static ThreeTwoCandidates()
    {
        Filter = RT.var("clojure.core", "filter");
        FourOfAKind = RT.var("norsavel.poker-utils.combination", "four-of-a-kind");
        Concat = RT.var("clojure.core", "concat");
        FullHouses = RT.var("norsavel.poker-utils.combination", "full-houses");
        MatchOnmap = RT.var("norsavel.poker-utils.combination.onmap", "n-any-m");
        InvokeOnmaps = RT.var("norsavel.poker-utils.combination", "invoke-onmaps");
        IsEmpty = RT.var("clojure.core", "empty?");
    }

    public override object invoke(object cards)
    {
        // The matcher and the predicate are created anew on each call but keep no instance state,
        // so recreating them gives the same result.
        return ((IFn)Filter.getRawRoot()).invoke(new NoQuadsOrFullHouseCheck(), ((IFn)InvokeOnmaps.getRawRoot()).invoke(new ThreeTwoMatcher(), cards));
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
