/*
 * Returns true when the vars full-houses and four-of-a-kind, called on the one argument, give a
 * combined empty sequence. The steps match NoQuadsOrFullHouse exactly, so a change to one check
 * may need repeating in the other. ThreeTwoCandidates filters with this class.
 */
using clojure.lang;

public class NoQuadsOrFullHouseCheck : AFunction
{
    internal static Var FourOfAKind;

    internal static Var Concat;

    internal static Var FullHouses;

    internal static Var IsEmpty;

    static NoQuadsOrFullHouseCheck()
    {
        FourOfAKind = RT.var("norsavel.poker-utils.combination", "four-of-a-kind");
        Concat = RT.var("clojure.core", "concat");
        FullHouses = RT.var("norsavel.poker-utils.combination", "full-houses");
        IsEmpty = RT.var("clojure.core", "empty?");
    }

    public override object invoke(object f)
    {
        // Each var's current root is fetched on every call, so redefining full-houses or
        // four-of-a-kind takes effect without reloading this class.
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
