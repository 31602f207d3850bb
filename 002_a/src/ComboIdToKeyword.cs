/*
 * Maps a game type and a numeric combo id to a combo keyword by looking the id up by position in
 * an ordered keyword vector for that game. The static constructor interns each keyword once.
 * invoke first normalises the game type, then picks the vector for :pdk or :ddz, then indexes it.
 * Unknown game types, ids outside the vector and non-integer ids all give null.
 */
using clojure.lang;
public class ComboIdToKeyword : AFunction
{
    static ComboIdToKeyword()
    {
        TriplesWithPairs = Keyword.intern(null, "triples-with-pairs");
        TripleWithSingle = Keyword.intern(null, "triple-with-single");
        PairStraight = Keyword.intern(null, "pair-straight");
        FourWithTwoOrSingle = Keyword.intern(null, "four-with-two-or-single");
        Single = Keyword.intern(null, "single");
        TriplesWithWings = Keyword.intern(null, "triples-with-wings");
        Pair = Keyword.intern(null, "pair");
        FourWithTwo = Keyword.intern(null, "four-with-two");
        FourWithTwoPairs = Keyword.intern(null, "four-with-two-pairs");
        TripleStraight = Keyword.intern(null, "triple-straight");
        Pdk = Keyword.intern(null, "pdk");
        Straight = Keyword.intern(null, "straight");
        Triple = Keyword.intern(null, "triple");
        FourWithThree = Keyword.intern(null, "four-with-three");
        TripleWithPair = Keyword.intern(null, "triple-with-pair");
        Pdk15 = Keyword.intern(null, "pdk15");
        Rocket = Keyword.intern(null, "rocket");
        Ddz = Keyword.intern(null, "ddz");
        Bomb = Keyword.intern(null, "bomb");
    }

    internal static Keyword TriplesWithPairs;
    internal static Keyword TripleWithSingle;
    internal static Keyword PairStraight;
    internal static Keyword FourWithTwoOrSingle;
    internal static Keyword Single;
    internal static Keyword TriplesWithWings;
    internal static Keyword Pair;
    internal static Keyword FourWithTwo;
    internal static Keyword FourWithTwoPairs;
    internal static Keyword TripleStraight;
    internal static Keyword Pdk;
    internal static Keyword Straight;
    internal static Keyword Triple;
    internal static Keyword FourWithThree;
    internal static Keyword TripleWithPair;
    internal static Keyword Pdk15;
    internal static Keyword Rocket;
    internal static Keyword Ddz;
    internal static Keyword Bomb;

    public override object invoke(object gameType, object comboId)
    {
        // :pdk15 is mapped to :pdk, so both share one list. Any other game type falls back to
        // itself through the default argument, so :ddz stays :ddz.
        object baseGameType = RT.get(RT.mapUniqueKeys(Pdk15, Pdk), gameType, gameType);
        IPersistentVector combos;
        // Reference comparison works because interned keywords with the same name are the same
        // object.
        if (baseGameType == (object)Pdk)
        {
            // The position in this vector is the combo id. For :pdk, id 1 gives :pair and id 4
            // gives :straight.
            combos = RT.vector(Single, Pair, Triple, Bomb, Straight, PairStraight, TripleStraight, TripleWithSingle, TripleWithPair, FourWithThree, TriplesWithWings, TriplesWithWings, FourWithTwoOrSingle);
        }
        else if (baseGameType == (object)Ddz)
        {
            // :rocket follows :bomb here, so from id 4 on the same id names a different combo than
            // for :pdk. For :ddz, id 4 gives :rocket.
            combos = RT.vector(Single, Pair, Triple, Bomb, Rocket, Straight, PairStraight, TripleStraight, TripleWithSingle, TripleWithPair, FourWithTwo, FourWithTwoPairs, TriplesWithWings, TriplesWithPairs);
        }
        else
        {
            // With an empty vector, every lookup for an unknown game type returns null instead of
            // throwing.
            combos = PersistentVector.EMPTY;
        }
        // RT.get on a vector returns null for a negative, too large or non-integer id rather than
        // throwing.
        return RT.get(combos, comboId);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
