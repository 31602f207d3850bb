/*
 * Orders two cards by num and falls back to suit only on a tie. Both comparison vars are resolved
 * once but dereferenced on every call.
 */
using clojure.lang;
public class CardComparer : AFunction {
    internal static Var CompareCardsSuitVar;
    internal static Var CompareCardsNumVar;
    public override object invoke(object card1, object card2) {
        // Numbers.isZero needs a numeric result. For example, two cards of equal num give 0 here,
        // so the suit comparison decides.
        object byNum = ((IFn)CardComparer.CompareCardsNumVar.getRawRoot()).invoke(card1, card2);
        return Numbers.isZero(byNum) ? ((IFn)CardComparer.CompareCardsSuitVar.getRawRoot()).invoke(card1, card2) : byNum;
    }
    public override bool HasArity(int arity) {
        switch (arity) {
        case 2:
            return true;
        default:
            return false;
        }
    }
    static CardComparer() {
        CompareCardsSuitVar = RT.var("norsavel.big-two.combination.rank", "compare-cards-suit");
        CompareCardsNumVar = RT.var("norsavel.big-two.combination.rank", "compare-cards-num");
    }
}
