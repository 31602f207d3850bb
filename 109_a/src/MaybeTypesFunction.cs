/*
 * Maps the number of cards in a play to a vector of candidate type keywords without looking at the
 * cards themselves. Each count up to ten selects a fixed list, and any larger count gives
 * :unplayable. invoke only forwards to invokeTyped.
 */
using clojure.lang;

public class MaybeTypesFunction : AFunction {
    internal static Keyword FullHouseKey;
    internal static Keyword SingleKey;
    internal static Keyword PairKey;
    internal static Keyword KingBombKey;
    internal static Keyword StraightFlushKey;
    internal static Keyword StraightKey;
    internal static Keyword UnplayableKey;
    internal static Keyword ConnectedTriplesKey;
    internal static Keyword TripleKey;
    internal static Keyword ConnectedPairsKey;
    internal static Keyword PassKey;
    internal static Keyword BombKey;
    internal static Var CountVar;
    static MaybeTypesFunction() {
        FullHouseKey = Keyword.intern((string)null, "full-house");
        SingleKey = Keyword.intern((string)null, "single");
        PairKey = Keyword.intern((string)null, "pair");
        KingBombKey = Keyword.intern((string)null, "king-bomb");
        StraightFlushKey = Keyword.intern((string)null, "straight-flush");
        StraightKey = Keyword.intern((string)null, "straight");
        UnplayableKey = Keyword.intern((string)null, "unplayable");
        ConnectedTriplesKey = Keyword.intern((string)null, "connected-triples");
        TripleKey = Keyword.intern((string)null, "triple");
        ConnectedPairsKey = Keyword.intern((string)null, "connected-pairs");
        PassKey = Keyword.intern((string)null, "pass");
        BombKey = Keyword.intern((string)null, "bomb");
        CountVar = RT.var("clojure.core", "count");
    }
    public MaybeTypesFunction() {
    }
    public APersistentVector invokeTyped(object cards) {
        // RT.count of nil is 0, so a nil hand counts as :pass. A lazy seq is walked in full to
        // count it.
        switch (RT.count(cards)) {
            case 0: return (APersistentVector)RT.vector(PassKey);
            case 1: return (APersistentVector)RT.vector(SingleKey);
            case 2: return (APersistentVector)RT.vector(PairKey);
            case 3: return (APersistentVector)RT.vector(TripleKey);
            // Four cards can form either kind of bomb, so both keywords are listed.
            case 4: return (APersistentVector)RT.vector(BombKey, KingBombKey);
            // Five cards is the most open count: (count cards) 5 yields [:full-house :straight
            // :straight-flush :bomb].
            case 5: return (APersistentVector)RT.vector(FullHouseKey, StraightKey, StraightFlushKey, BombKey);
            case 6: return (APersistentVector)RT.vector(ConnectedPairsKey, ConnectedTriplesKey, BombKey);
            // From seven to ten cards the only candidate is :bomb.
            case 7: return (APersistentVector)RT.vector(BombKey);
            case 8: return (APersistentVector)RT.vector(BombKey);
            case 9: return (APersistentVector)RT.vector(BombKey);
            case 10: return (APersistentVector)RT.vector(BombKey);
            // Eleven or more cards match no type.
            default: return (APersistentVector)RT.vector(UnplayableKey);
        }
    }
    public override object invoke(object cards) {
        return invokeTyped(cards);
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
