/*
 * Calls invoke-onmaps with a TwoThreeMatcher (n-any-m with 2, then 3) and with the cards. It then
 * lazily keeps the items for which NoMadeHandCombination finds no results from full-houses,
 * two-pairs, three-of-a-kind or four-of-a-kind. Of the candidate builders here, this one filters
 * against the most checks, four.
 */
using clojure.lang;

public class TwoThreeCandidates : AFunction
{
    internal static Var TwoPairs;

    internal static Var Filter;

    internal static Var FourOfAKind;

    internal static Var Concat;

    internal static Var ThreeOfAKind;

    internal static Var FullHouses;

    internal static Var MatchOnmap;

    internal static Var InvokeOnmaps;

    internal static Var IsEmpty;

    static TwoThreeCandidates()
    {
        TwoPairs = RT.var("norsavel.poker-utils.combination", "two-pairs");
        Filter = RT.var("clojure.core", "filter");
        FourOfAKind = RT.var("norsavel.poker-utils.combination", "four-of-a-kind");
        Concat = RT.var("clojure.core", "concat");
        ThreeOfAKind = RT.var("norsavel.poker-utils.combination", "three-of-a-kind");
        FullHouses = RT.var("norsavel.poker-utils.combination", "full-houses");
        MatchOnmap = RT.var("norsavel.poker-utils.combination.onmap", "n-any-m");
        InvokeOnmaps = RT.var("norsavel.poker-utils.combination", "invoke-onmaps");
        IsEmpty = RT.var("clojure.core", "empty?");
    }

    public override object invoke(object cards)
    {
        // For each item that filter reaches, NoMadeHandCombination makes four var calls, and all
        // of them run even when the first already gives something.
        return ((IFn)Filter.getRawRoot()).invoke(new NoMadeHandCombination(), ((IFn)InvokeOnmaps.getRawRoot()).invoke(new TwoThreeMatcher(), cards));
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
