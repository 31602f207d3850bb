/*
 * Calls invoke-onmaps with a TwoTwoOneMatcher, which applies n-m-any-p with 2, 2 and 1, and with
 * the cards. It then lazily keeps each item for which NoQuadsOrFullHouse finds no full-houses or
 * four-of-a-kind results.
 */
using clojure.lang;

public class TwoTwoOneCandidates : AFunction
{
    internal static Var MatchOnmap;

    internal static Var Filter;

    internal static Var FourOfAKind;

    internal static Var Concat;

    internal static Var FullHouses;

    internal static Var InvokeOnmaps;

    internal static Var IsEmpty;

    static TwoTwoOneCandidates()
    {
        MatchOnmap = RT.var("norsavel.poker-utils.combination.onmap", "n-m-any-p");
        Filter = RT.var("clojure.core", "filter");
        FourOfAKind = RT.var("norsavel.poker-utils.combination", "four-of-a-kind");
        Concat = RT.var("clojure.core", "concat");
        FullHouses = RT.var("norsavel.poker-utils.combination", "full-houses");
        InvokeOnmaps = RT.var("norsavel.poker-utils.combination", "invoke-onmaps");
        IsEmpty = RT.var("clojure.core", "empty?");
    }

    public override object invoke(object cards)
    {
        // filter over a nil invoke-onmaps result yields an empty lazy sequence rather than nil, so
        // callers can seq over the return value.
        return ((IFn)Filter.getRawRoot()).invoke(new NoQuadsOrFullHouse(), ((IFn)InvokeOnmaps.getRawRoot()).invoke(new TwoTwoOneMatcher(), cards));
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
