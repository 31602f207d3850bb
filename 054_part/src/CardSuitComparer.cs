/*
 * Compares two cards by the values under their :suit keys, delegating to compare-suit with a rank
 * map. The two-argument form supplies the suit-map-dchs root as that map, and the three-argument
 * form passes the caller's map through.
 */
using clojure.lang;
using System;
public class CardSuitComparer : AFunction {
    internal static Keyword SuitKeyword;
    internal static Var CompareSuitVar;
    internal static Var SuitMapVar;
    public override object invoke(object card1, object card2) {
        return ((IFn)(object)this).invoke(card1, card2, SuitMapVar.getRawRoot());
    }
    public override object invoke(object card1, object card2, object _rankmap_opt) {
        // A keyword called as a function reads that key from the card, so a card without :suit
        // passes null to compare-suit.
        return ((IFn)CardSuitComparer.CompareSuitVar.getRawRoot()).invoke(((IFn)(object)CardSuitComparer.SuitKeyword).invoke(card1), ((IFn)(object)CardSuitComparer.SuitKeyword).invoke(card2), _rankmap_opt);
    }
    public override bool HasArity(int arity) {
        switch (arity) {
        case 2:
            return true;
        case 3:
            return true;
        default:
            return false;
        }
    }
    static CardSuitComparer() {
        SuitKeyword = Keyword.intern((String)null, "suit");
        CompareSuitVar = RT.var("norsavel.big-two.combination.rank", "compare-suit");
        SuitMapVar = RT.var("norsavel.big-two.combination.rank", "suit-map-dchs");
    }
}
