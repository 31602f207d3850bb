/*
 * Sorts a collection of cards with clojure.core/sort, using the compare-cards root as the
 * comparator. That root is read at each call, so redefining compare-cards changes later sorts.
 */
using clojure.lang;
public class CardSorter : AFunction {
    internal static Var SortVar;
    internal static Var CompareCardsVar;
    public override object invoke(object cards) {
        return ((IFn)SortVar.getRawRoot()).invoke(CompareCardsVar.getRawRoot(), cards);
    }
    public override bool HasArity(int arity) {
        switch (arity) {
        case 1:
            return true;
        default:
            return false;
        }
    }
    static CardSorter() {
        SortVar = RT.var("clojure.core", "sort");
        CompareCardsVar = RT.var("norsavel.big-two.combination.rank", "compare-cards");
    }
}
