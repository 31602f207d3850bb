/*
 * Compares two cards by the values under their :num keys, delegating to compare-num with a rank
 * map. The two-argument form supplies the num-map-2-best root as that map, and the three-argument
 * form passes the caller's map through.
 */
using clojure.lang;
using System;
public class CardNumComparer : AFunction {
    internal static Keyword NumKeyword;
    internal static Var CompareNumVar;
    internal static Var NumMapBestVar;
    public override object invoke(object card1, object card2) {
        return ((IFn)(object)this).invoke(card1, card2, NumMapBestVar.getRawRoot());
    }
    public override object invoke(object card1, object card2, object _rankmap_opt) {
        // A keyword called as a function reads that key from the card, so a card without :num
        // passes null to compare-num.
        return ((IFn)CardNumComparer.CompareNumVar.getRawRoot()).invoke(((IFn)(object)CardNumComparer.NumKeyword).invoke(card1), ((IFn)(object)CardNumComparer.NumKeyword).invoke(card2), _rankmap_opt);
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
    static CardNumComparer() {
        NumKeyword = Keyword.intern((String)null, "num");
        CompareNumVar = RT.var("norsavel.big-two.combination.rank", "compare-num");
        NumMapBestVar = RT.var("norsavel.big-two.combination.rank", "num-map-2-best");
    }
}
