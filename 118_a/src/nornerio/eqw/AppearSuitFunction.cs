/// <summary>
/// Returns the suit a card shows in play: when main-card? from nornerio.eqw.core holds for the
/// state and the card, the result is the state's :main-suit, so every main card shows one shared
/// suit; otherwise it is the card's own :suit. core_expr_44 binds an instance of this function to
/// appear-suit, together with its destructured arglists and doc.
/// </summary>
public class AppearSuitFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword SuitKeyword;
    internal static clojure.lang.Keyword MainSuitKeyword;
    internal static clojure.lang.Var MainCardVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;

    /// <summary>
    /// Keywords are interned and Vars resolved once for the class. Each call reads the Var's
    /// current root, so a later rebinding of main-card? is seen.
    /// </summary>
    static AppearSuitFunction() {
        SuitKeyword = clojure.lang.Keyword.intern(null, "suit");
        MainSuitKeyword = clojure.lang.Keyword.intern(null, "main-suit");
        MainCardVar = clojure.lang.RT.var("nornerio.eqw.core", "main-card?");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
    }

    public AppearSuitFunction() {
    }

    public override object invoke(object stateArg, object cardArg) {
        // A seq argument is read as alternating keys and values and rebuilt as a map, as Clojure
        // map destructuring does: the seq (:main-suit :h) becomes {:main-suit :h}. A map or record
        // is used as it is.
        object isStateSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(stateArg);
        // Truthiness follows Clojure: only nil and false count as false.
        object state = (isStateSeq is bool ? (bool)isStateSeq : isStateSeq != null)
            ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(stateArg))
            : stateArg;
        object mainSuit = clojure.lang.RT.get(state, MainSuitKeyword);

        object isCardSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(cardArg);
        object card = (isCardSeq is bool ? (bool)isCardSeq : isCardSeq != null)
            ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(cardArg))
            : cardArg;
        object suit = clojure.lang.RT.get(card, SuitKeyword);

        // main-card? receives the rebuilt maps rather than the raw arguments, so it sees the same
        // keys that were read above.
        object isMain = ((clojure.lang.IFn)MainCardVar.getRawRoot()).invoke(state, card);
        return (isMain is bool ? (bool)isMain : isMain != null) ? mainSuit : suit;
    }

    public override bool HasArity(int arity) {
        if (arity != 2) { return false; }
        return true;
    }
}

namespace nornerio.eqw {

    public static class core_expr_44 {
            
        public static void eval() {
            // Binding the root replaces any earlier appear-suit. The metadata records the two
            // destructured maps as the arglist.
            var __V = clojure.lang.RT.var("nornerio.eqw.core", "appear-suit");
            __V.bindRoot( new AppearSuitFunction() );
            __V.setMeta( ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create( new object[] { (clojure.lang.APersistentVector) ( clojure.lang.RT.vector( (clojure.lang.APersistentMap) ( clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector) ( clojure.lang.RT.vector( clojure.lang.Symbol.intern(null, "main-suit") ) ), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "state") ) ), (clojure.lang.APersistentMap) ( clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector) ( clojure.lang.RT.vector( clojure.lang.Symbol.intern(null, "suit") ) ), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "card") ) ) ) ) } ), clojure.lang.Keyword.intern(null, "doc"), "返回牌的表现花色 (所有主牌视为同一种花色)", clojure.lang.Keyword.intern(null, "source-span"), ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "start-line"), 587, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 592, clojure.lang.Keyword.intern(null, "end-column"), 11 ) ), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 587, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc" ) ) );
        }

    }

}
