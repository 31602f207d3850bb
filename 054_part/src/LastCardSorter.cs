/*
 * Orders a collection of card groups by passing each group through sort-cards and then sorting the
 * groups by their last element under compare-cards.
 */
using clojure.lang;
public class LastCardSorter : AFunction {
    internal static Var SortByVar;
    internal static Var SortCardsVar;
    internal static Var LastVar;
    internal static Var CompareCardsVar;
    internal static Var MapVar;
    public override object invoke(object cards) {
        // map is lazy, so sort-cards runs on each group only as sort-by realises the sequence. An
        // empty input yields an empty sequence.
        return ((IFn)SortByVar.getRawRoot()).invoke(LastVar.getRawRoot(), CompareCardsVar.getRawRoot(), ((IFn)MapVar.getRawRoot()).invoke(SortCardsVar.getRawRoot(), cards));
    }
    public override bool HasArity(int arity) {
        switch (arity) {
        case 1:
            return true;
        default:
            return false;
        }
    }
    static LastCardSorter() {
        SortByVar = RT.var("clojure.core", "sort-by");
        SortCardsVar = RT.var("norsavel.big-two.combination.rank", "sort-cards");
        LastVar = RT.var("clojure.core", "last");
        CompareCardsVar = RT.var("norsavel.big-two.combination.rank", "compare-cards");
        MapVar = RT.var("clojure.core", "map");
    }
}
