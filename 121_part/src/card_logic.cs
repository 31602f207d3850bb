/*
 * Loads the card-logic namespace and defines its card-matching functions as vars.
 * game_protocol_expr_1.eval runs the namespace form. Each card_logic_expr eval then binds one var
 * to a function object and attaches arglists, a doc string and a relative file path. The doc
 * strings show how the functions fit together. move-card-conditions pairs card-match-id? or
 * card-match-filter-cond? with a move's conditions. cards-match-conditions? and
 * cards-submatch-conditions? take cards, conditions and such a test f. The move-level checks and
 * cards-submatch-and-must-add are named on top of these.
 */
using clojure.lang;
//design/game/card/card_logic.clj
namespace nornerio.integrated_client.design {
    /// <summary>
    /// The ns form of card-logic: in-ns, the refer/require loader (clojure.set) and the *loaded-libs* entry.
    /// </summary>
    public static class game_protocol_expr_1 {
        /// <summary>
        /// in-ns must come first because refer and require act on the current namespace (*ns*). Run
        /// in the other order, the loader's refers would land in whatever namespace was current
        /// before.
        /// </summary>
        public static void eval() {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-logic"));
            ((IFn)new NamespaceLoader()).invoke();
            // The guard mirrors the ns form, which does not add clojure.core to *loaded-libs*. For
            // this fixed name the test is always true, so the transaction always runs. A
            // transaction is required because altering or commuting a ref such as *loaded-libs*
            // only works inside one.
            if (!Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-logic").Equals(Symbol.intern(null, "clojure.core")))
                LockingTransaction.runInTransaction(new RefUpdater());
        }
    }
}
namespace nornerio.integrated_client.design.game.card {
    public static class card_logic_expr_0 {
        public static void eval() {
            // Every eval below follows the same steps: intern the var by namespace and name, bind
            // a new function object as its root, then reset its metadata. The namespace string
            // must match the in-ns name above, or the var lands in a different namespace.
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-logic", "card-match-id?");
            v.bindRoot(new global::CardIdEquals());
            // setMeta resets the metadata to this map plus :name and :ns. There is no :line or
            // source-span, so tooling can locate only the file.
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "c"), Symbol.intern(null, "card")) }), Keyword.intern(null, "doc"), "True when card has the id of the id condition c.", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_logic.clj"));
        }
    }
    public static class card_logic_expr_1 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-logic", "card-match-filter-cond?");
            // The condition comes before the card, the same order card-match-id? uses. Either
            // function can therefore serve as the f that move-card-conditions returns.
            v.bindRoot(new global::CardPairPredicate());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "cond"), Symbol.intern(null, "card")) }), Keyword.intern(null, "doc"), "True when every key/value pair of the filter condition equals the card's value at that key.", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_logic.clj"));
        }
    }
    public static class card_logic_expr_2 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-card-conditions");
            // By its doc, a move that is neither an id match nor a filter match yields nil.
            // Callers must allow for nil before destructuring [f conds].
            v.bindRoot(new global::MatchConditionParser());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "move")) }), Keyword.intern(null, "doc"), "[f conds] of a move: card-match-id? with its :cards, or card-match-filter-cond? with the :filter of a filter match; nil for any other move.", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_logic.clj"));
        }
    }
    public static class card_logic_expr_3 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-card-count");
            v.bindRoot(new global::CardCountFunction());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "move")) }), Keyword.intern(null, "doc"), "Number of cards the move takes.", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_logic.clj"));
        }
    }
    public static class card_logic_expr_4 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-logic", "card-valid-for-move?");
            // Takes the move first and then the card, the reverse of the condition-first order of
            // card-match-id?. It cannot stand in as an f for the matching functions without
            // swapping its arguments.
            v.bindRoot(new global::PoolMatchPredicate());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "move"), Symbol.intern(null, "card")) }), Keyword.intern(null, "doc"), "Whether the move can take the card.", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_logic.clj"));
        }
    }
    public static class card_logic_expr_5 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-logic", "invalid-cards-for-moves");
            // By its doc, an empty moves collection leaves every card invalid. An empty cards
            // collection yields nothing.
            v.bindRoot(new global::MoveReducer());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "moves"), Symbol.intern(null, "cards")) }), Keyword.intern(null, "doc"), "The cards no move can take.", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_logic.clj"));
        }
    }
    public static class card_logic_expr_6 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-logic", "cards-same?");
            // Cards are compared by id only, so two lists whose cards share ids but differ in
            // other keys count as the same.
            v.bindRoot(new global::CardsMatchPredicate());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "cards-a"), Symbol.intern(null, "cards-b")) }), Keyword.intern(null, "doc"), "Whether two card lists hold the same cards (by id).", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_logic.clj"));
        }
    }
    public static class card_logic_expr_7 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-logic", "cards-match-conditions?");
            // The arguments run cards, conds, f, the reverse of the [f conds] pair that
            // move-card-conditions returns. Per the doc, two cards against three conditions fail
            // because one condition is left without a card. Three cards against two conditions
            // also fail because a card is left over.
            v.bindRoot(new global::MoveConditionsChecker());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "cards"), Symbol.intern(null, "conds"), Symbol.intern(null, "f")) }), Keyword.intern(null, "doc"), "Whether each condition takes a card of its own (tested by f) with no card left over.", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_logic.clj"));
        }
    }
    public static class card_logic_expr_8 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-logic", "cards-submatch-conditions?");
            // The result is the leftover conditions, so an empty collection means the cards used
            // up every condition, while nil means failure. An empty collection is truthy in
            // Clojure, so only nil tests false. For example, three conditions with two fitting
            // cards leave one condition.
            v.bindRoot(new global::CardGroupMerger());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "cards"), Symbol.intern(null, "conds"), Symbol.intern(null, "f")) }), Keyword.intern(null, "doc"), "The conditions left over when each card takes a condition of its own (tested by f); nil when some card fits none.", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_logic.clj"));
        }
    }
    public static class card_logic_expr_9 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-content-match?");
            v.bindRoot(new global::PoolConditionsCheck());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "move"), Symbol.intern(null, "cards")) }), Keyword.intern(null, "doc"), "Whether the cards make up the move.", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_logic.clj"));
        }
    }
    public static class card_logic_expr_10 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-content-submatch?");
            // move-content-match? needs the cards to make up the whole move, while this needs them
            // to be only a part of it. By the docs, one fitting card for a three-card move passes
            // here but not there.
            v.bindRoot(new global::MovePoolConditions());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "move"), Symbol.intern(null, "cards")) }), Keyword.intern(null, "doc"), "Whether the cards can all be part of the move.", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_logic.clj"));
        }
    }
    public static class card_logic_expr_11 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-with-submatch-info");
            // The result is the move itself plus one key, so a non-nil result can be passed on
            // wherever a move is expected.
            v.bindRoot(new global::SubmatchConditionCheck());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "move"), Symbol.intern(null, "cards")) }), Keyword.intern(null, "doc"), "The move with :submatch-remain, the conditions the cards leave over; nil when the cards are no part of it.", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_logic.clj"));
        }
    }
    public static class card_logic_expr_12 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-contains-rare-card?");
            v.bindRoot(new global::MoveConditionMatch());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "move"), Symbol.intern(null, "rare-cards")) }), Keyword.intern(null, "doc"), "Whether the move, in what it still needs, takes one of the rare cards.", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_logic.clj"));
        }
    }
    public static class card_logic_expr_13 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-logic", "must-add-in-match-moves");
            // Per the doc, the result is ordered common cards first and then by layout order. nil,
            // not an empty result, signals that the pool cannot fill the move.
            v.bindRoot(new global::SortedCardMatcher());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "move"), Symbol.intern(null, "pool")) }), Keyword.intern(null, "doc"), "The pool entries that fill what a matched move still needs, common cards first, in layout order; nil when they cannot.", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_logic.clj"));
        }
    }
    public static class card_logic_expr_14 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-logic", "cards-submatch-and-must-add");
            // Returns a two-element vector, so callers destructure [matches must-add]. When
            // avoid-rare? is true, moves holding rare cards are left out of matches.
            v.bindRoot(new global::MoveGroupingPipeline());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "pool"), Symbol.intern(null, "avoid-rare?"), Symbol.intern(null, "picked"), Symbol.intern(null, "moves")) }), Keyword.intern(null, "doc"), "[matches must-add]: the larger moves the picked entries begin (those without rare cards when avoid-rare?) and the ids of the pool cards all of them still need.", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_logic.clj"));
        }
    }
}
