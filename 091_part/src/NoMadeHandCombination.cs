/*
 * Predicate on one value: it calls the vars full-houses, two-pairs, three-of-a-kind and
 * four-of-a-kind on that value, joins their four results with concat, and returns true only when
 * the joined sequence is empty. TwoThreeCandidates passes a new instance of it to filter.
 */
using clojure.lang;

public class NoMadeHandCombination : AFunction
{
    internal static Var TwoPairs;

    internal static Var FourOfAKind;

    internal static Var Concat;

    internal static Var ThreeOfAKind;

    internal static Var FullHouses;

    internal static Var IsEmpty;

    static NoMadeHandCombination()
    {
        // Vars are resolved once by namespace and name, when the class is first used. Invoke reads
        // each var's root on every call, so a redefined root takes effect and thread-local
        // bindings are ignored.
        TwoPairs = RT.var("norsavel.poker-utils.combination", "two-pairs");
        FourOfAKind = RT.var("norsavel.poker-utils.combination", "four-of-a-kind");
        Concat = RT.var("clojure.core", "concat");
        ThreeOfAKind = RT.var("norsavel.poker-utils.combination", "three-of-a-kind");
        FullHouses = RT.var("norsavel.poker-utils.combination", "full-houses");
        IsEmpty = RT.var("clojure.core", "empty?");
    }

    public override object invoke(object f)
    {
        // The four calls run eagerly as arguments, left to right, before concat joins them, so
        // every check executes. empty? then realizes only up to the first element, and a nil
        // result counts as empty.
        return ((IFn)IsEmpty.getRawRoot()).invoke(((IFn)Concat.getRawRoot()).invoke(((IFn)FullHouses.getRawRoot()).invoke(f), ((IFn)TwoPairs.getRawRoot()).invoke(f), ((IFn)ThreeOfAKind.getRawRoot()).invoke(f), ((IFn)FourOfAKind.getRawRoot()).invoke(f)));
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
