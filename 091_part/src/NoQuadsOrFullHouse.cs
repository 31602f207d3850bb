/*
 * Predicate on one value that is true only when the vars full-houses and four-of-a-kind both give
 * nothing for it: their results are joined with concat and tested with empty?. TwoTwoOneCandidates
 * filters with it, and NoQuadsOrFullHouseCheck computes the same thing.
 */
using clojure.lang;

public class NoQuadsOrFullHouse : AFunction
{
    internal static Var FourOfAKind;

    internal static Var Concat;

    internal static Var FullHouses;

    internal static Var IsEmpty;

    static NoQuadsOrFullHouse()
    {
        FourOfAKind = RT.var("norsavel.poker-utils.combination", "four-of-a-kind");
        Concat = RT.var("clojure.core", "concat");
        FullHouses = RT.var("norsavel.poker-utils.combination", "full-houses");
        IsEmpty = RT.var("clojure.core", "empty?");
    }

    public override object invoke(object f)
    {
        // Both var calls run before concat, full-houses first. A nil from either counts as empty,
        // and empty? stops at the first element found.
        return ((IFn)IsEmpty.getRawRoot()).invoke(((IFn)Concat.getRawRoot()).invoke(((IFn)FullHouses.getRawRoot()).invoke(f), ((IFn)FourOfAKind.getRawRoot()).invoke(f)));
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
