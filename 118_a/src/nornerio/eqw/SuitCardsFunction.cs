/*
 * Filters cards down to those that show a given suit. SuitCardsFunction builds a
 * SuitMatchPredicate holding the suit and the game state and hands it to clojure.core/filter. The
 * predicate asks appear-suit for each card's shown suit under that state and compares it with =.
 * core_expr_48 binds the function to suit-cards.
 */
using Magic;

/// <summary>
/// True when the card's appear-suit equals the target suit. Because main cards appear as the main
/// suit, asking for the main suit returns every main card.
/// </summary>
public class SuitMatchPredicate : clojure.lang.AFunction {
    internal static clojure.lang.Var AppearSuitVar;
    internal static clojure.lang.Var EqualsVar;
    /// <summary>
    /// SuitCardsFunction sets both fields right after construction. They must be filled before the
    /// predicate is called, because invoke reads them for every card.
    /// </summary>
    internal object suit;
    internal object state;

    static SuitMatchPredicate() {
        // The vars are looked up once, but their roots are read on every call, so a later
        // redefinition of appear-suit or = takes effect without rebuilding anything.
        AppearSuitVar = clojure.lang.RT.var("nornerio.eqw.core", "appear-suit");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }

    public SuitMatchPredicate() {
    }

    public override object invoke(object c) {
        object appearSuit = ((clojure.lang.IFn)AppearSuitVar.getRawRoot()).invoke(state, c);
        // The suit is compared first, so a nil suit matches only cards whose appear-suit is nil.
        return ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(suit, appearSuit);
    }

    public override bool HasArity(int arity) {
        if (arity != 1) { return false; }
        return true;
    }
}

public class SuitCardsFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var AppearSuitVar;
    internal static clojure.lang.Var EqualsVar;

    static SuitCardsFunction() {
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        AppearSuitVar = clojure.lang.RT.var("nornerio.eqw.core", "appear-suit");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }

    public SuitCardsFunction() {
    }

    /// <summary>
    /// Returns a lazy seq of the cards whose appear-suit is the given suit, with order preserved.
    /// An unknown suit gives an empty seq.
    /// </summary>
    public override object invoke(object state, object cards, object suit) {
        // A fresh predicate is made on each call, so calls with different suits or states never
        // share fields.
        SuitMatchPredicate matchesSuit = new SuitMatchPredicate();
        matchesSuit.suit = suit;
        matchesSuit.state = state;
        // filter is lazy, so appear-suit runs only as far as the result is consumed, and always
        // against the state captured here.
        return ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(matchesSuit, cards);
    }

    public override bool HasArity(int arity) {
        if (arity != 3) { return false; }
        return true;
    }
}

namespace nornerio.eqw {
    /// <summary>
    /// Binds suit-cards to SuitCardsFunction.
    /// </summary>
    public static class core_expr_48 {
            
        public static void eval() {
            var __V = clojure.lang.RT.var( "nornerio.eqw.core", "suit-cards");
            __V.bindRoot( new SuitCardsFunction() );
            // Besides :arglists and :doc, the metadata records the source span, line, column and
            // file of the definition.
            __V.setMeta( ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create( new object[] { (clojure.lang.APersistentVector) ( clojure.lang.RT.vector( clojure.lang.Symbol.intern(null, "state"), clojure.lang.Symbol.intern(null, "cards"), clojure.lang.Symbol.intern(null, "suit") ) ) } ), clojure.lang.Keyword.intern(null, "doc"), "返回指定表现花色的牌", clojure.lang.Keyword.intern(null, "source-span"), ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "start-line"), 664, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 667, clojure.lang.Keyword.intern(null, "end-column"), 50 ) ), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 664, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc" ) ) );
        }

    }

}
