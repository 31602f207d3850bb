/*
 * Takes a [key cards] entry, drops the key and sorts the cards with sort-cards, passing only false
 * as the second argument. sort-cards is looked up on each call, so it must be bound before use.
 */
using clojure.lang;

public class SortCardGroupFunction : AFunction {
    internal static Var NthVar;
    internal static Var SortCardsVar;
    static SortCardGroupFunction() {
        NthVar = RT.var("clojure.core", "nth");
        SortCardsVar = RT.var("nornerio.gd.combination", "sort-cards");
    }
    public SortCardGroupFunction() {
    }
    public override object invoke(object entry) {
        object expanded_cards = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        return ((IFn)SortCardsVar.getRawRoot()).invoke(expanded_cards, Magic.Constants.False);
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
