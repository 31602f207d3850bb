/*
 * Registers a two-argument function as last-turn-main-types-cards in nornerio.eqw.core. Each call
 * turns state into a map if it arrives as a seq, reads :main-suit from it, narrows cards with
 * suit-cards and hands that result to all-types-cards, whose value is returned unchanged. Both
 * helpers receive the same state map, so they agree on the game state they read.
 */
using System.Collections;

/// <summary>
/// Returns the card types formed by the main-suit cards in cards, together with their cards.
/// </summary>
public class LastTurnMainTypesCards : clojure.lang.AFunction {
    internal static clojure.lang.Keyword MainSuitKey;
    /// <summary>
    /// These vars are looked up once in the static constructor, but their roots are read on every
    /// call, so rebinding suit-cards or all-types-cards takes effect here without reloading this
    /// class.
    /// </summary>
    internal static clojure.lang.Var SuitCardsVar;
    internal static clojure.lang.Var AllTypesCardsVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;

    static LastTurnMainTypesCards() {
        MainSuitKey = clojure.lang.Keyword.intern((string)null, "main-suit");
        SuitCardsVar = clojure.lang.RT.var("nornerio.eqw.core", "suit-cards");
        AllTypesCardsVar = clojure.lang.RT.var("nornerio.eqw.core", "all-types-cards");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }

    public LastTurnMainTypesCards() {
    }

    public override object invoke(object state, object cards) {
        // A seq state is read as key/value pairs, as keyword destructuring does. The converted map
        // is then passed downstream, not the original seq.
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(state);
        object stateMap = clojure.lang.RT.booleanCast(isSeq)
            ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(state))
            : state;
        // A missing :main-suit gives nil, which is still passed to suit-cards.
        object mainSuit = clojure.lang.RT.get(stateMap, MainSuitKey);
        // all-types-cards sees only this filtered result, never the original cards argument.
        object mainCards = ((clojure.lang.IFn)SuitCardsVar.getRawRoot()).invoke(stateMap, cards, mainSuit);
        return ((clojure.lang.IFn)AllTypesCardsVar.getRawRoot()).invoke(stateMap, mainCards);
    }

    /// <summary>
    /// Declares exactly two arguments, matching the single invoke override.
    /// </summary>
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}

namespace nornerio.eqw {
    public static class core_expr_106 {
        public static void eval() {
            // RT.var finds or creates the var by namespace and name, so any other code resolving
            // this name gets the same Var object.
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.eqw.core", "last-turn-main-types-cards");
            var.bindRoot((object)new LastTurnMainTypesCards());
            // The arglists destructure :main-suit from state, matching what invoke reads, and the
            // map is stored as the var's metadata after the function is bound.
            var.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "main-suit")}), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "state")}), clojure.lang.Symbol.intern((string)null, "cards")})}), clojure.lang.Keyword.intern((string)null, "doc"), "返回 cards 中主牌所组成的牌型及所对应的牌，甩牌时会包含多种牌型", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)1729, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)1733, clojure.lang.Keyword.intern((string)null, "end-column"), (object)33}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)1729, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"}));
        }
    }
}
