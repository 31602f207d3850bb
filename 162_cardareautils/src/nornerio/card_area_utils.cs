/*
 * Sets up the shared card-area helpers. Bootstrap.Initialize runs seven steps in order. The first
 * switches into the namespace, refers clojure.core and registers the lib inside a transaction;
 * each later step binds one Var's root and its doc metadata. The constants are plain data: a
 * card-size vector, a set of game-type keywords and two keyword-to-long rank maps. Both updaters
 * are AFunction instances bound as Var roots; each rewrites only the :cards-entity entry of an
 * area map and returns a new map, leaving the input area unchanged.
 */
using clojure.lang;
//nornerio/integrated_client/design/game/card/card_area/utils.clj

/// <summary>
/// Runs every top-level form of the card-area utils namespace in order: the ns form first, then the
/// shared constants and the two card updaters.
/// </summary>
public static class Bootstrap {
    /// <summary>
    /// Must run before any of these Vars are read. The ns step goes first so the namespace exists
    /// and refers clojure.core before the defs. Each def step interns its Var by full name, so
    /// running Initialize again only rebinds the same Vars.
    /// </summary>
    public static void Initialize() {
        nornerio.card_area.utils_expr_0.eval();
        nornerio.card_area.utils_expr_1.eval();
        nornerio.card_area.utils_expr_2.eval();
        nornerio.card_area.utils_expr_3.eval();
        nornerio.card_area.utils_expr_4.eval();
        nornerio.card_area.utils_expr_5.eval();
        nornerio.card_area.utils_expr_6.eval();
    }
}

/// <summary>
/// Refers clojure.core; the namespace requires nothing else.
/// </summary>
public class UtilsRefer : AFunction {
    internal static Var ReferVar;
    static UtilsRefer() {
        // The Var handle is looked up once, when the class is first used; invoke reads its root on
        // every call.
        ReferVar = RT.var("clojure.core", "refer");
    }
    public override object invoke() {
        // An empty binding frame is pushed and always popped in finally, so the thread-binding
        // stack stays balanced even if refer throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try {
            // Runs right after in-ns, so clojure.core is referred into the card-area utils
            // namespace.
            return ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
        } finally {
            Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}

/// <summary>
/// Adds the namespace to *loaded-libs*; commute needs the transaction the ns step opens.
/// </summary>
public class UtilsLibRegistrar : AFunction {
    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;
    static UtilsLibRegistrar() {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }
    public override object invoke() {
        // Deref of the *loaded-libs* Var yields the ref it holds; commute conjes the namespace
        // symbol into that ref's set, so registering twice still leaves one entry.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.utils"));
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}

/// <summary>
/// update-area-cards: maps f over the card entities of a card area, keeping them a vector.
/// </summary>
public class UpdateAreaCards : AFunction {
    internal static Keyword CardsEntityKey;
    internal static Var UpdateVar;
    internal static Var PartialVar;
    internal static Var MapvVar;
    static UpdateAreaCards() {
        // UpdateIndexedAreaCards interns the same keyword; interned keywords are identical, so
        // both updaters read and write the same entry.
        CardsEntityKey = Keyword.intern(null, "cards-entity");
        UpdateVar = RT.var("clojure.core", "update");
        PartialVar = RT.var("clojure.core", "partial");
        MapvVar = RT.var("clojure.core", "mapv");
    }
    public override object invoke(object area, object f) {
        // Works like (update area :cards-entity (partial mapv f)): for cards [c1 c2] it stores [(f
        // c1) (f c2)]. With no :cards-entity, mapv over nil gives [], so the result gains an empty
        // vector under that key.
        return ((IFn)UpdateVar.getRawRoot()).invoke(area, CardsEntityKey, ((IFn)PartialVar.getRawRoot()).invoke(MapvVar.getRawRoot(), f));
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}

/// <summary>
/// update-indexed-area-cards: like update-area-cards, f taking the card's index first.
/// </summary>
public class UpdateIndexedAreaCards : AFunction {
    internal static Keyword CardsEntityKey;
    internal static Var UpdateVar;
    internal static Var MapIndexedVar;
    internal static Var VecVar;
    static UpdateIndexedAreaCards() {
        CardsEntityKey = Keyword.intern(null, "cards-entity");
        UpdateVar = RT.var("clojure.core", "update");
        MapIndexedVar = RT.var("clojure.core", "map-indexed");
        VecVar = RT.var("clojure.core", "vec");
    }
    public override object invoke(object area, object f) {
        // A new IndexedCardsMapper captures f on every call, so calls with different f share no
        // state.
        return ((IFn)UpdateVar.getRawRoot()).invoke(area, CardsEntityKey, new IndexedCardsMapper() { f = f });
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}

/// <summary>
/// The one-argument function that update passes the current :cards-entity value to. It reads the
/// static Vars of UpdateIndexedAreaCards, whose static constructor has already run because only
/// that class creates this mapper.
/// </summary>
public class IndexedCardsMapper : AFunction {
    internal object f;
    public override object invoke(object cards) {
        // map-indexed is lazy, and vec realizes it at once, so f runs once per card and the area
        // keeps a vector. For cards [a b] the result is [(f 0 a) (f 1 b)], with indexes starting
        // at 0; nil cards give [].
        return ((IFn)UpdateIndexedAreaCards.VecVar.getRawRoot()).invoke(((IFn)UpdateIndexedAreaCards.MapIndexedVar.getRawRoot()).invoke(f, cards));
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}

namespace nornerio.card_area {
    public static class utils_expr_0 {
        public static void eval() {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.utils"));
            ((IFn)new UtilsRefer()).invoke();
            // Runs last in the ns step, so the lib is marked loaded only after its namespace
            // exists and refers clojure.core.
            LockingTransaction.runInTransaction(new UtilsLibRegistrar());
        }
    }
    /// <summary>
    /// card-size: [width thickness length] of one card, the unit every layout offset is scaled by.
    /// </summary>
    public static class utils_expr_1 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "card-size");
            // The components are doubles, so layout arithmetic on them stays floating point.
            // Thickness 0.01 is a hundredth of the width, and the length is 1.4 widths.
            v.bindRoot(RT.vector(1.0, 0.01, 1.4));
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Size of one card: [width thickness length]"));
        }
    }
    /// <summary>
    /// eqw-game-types: the game types played by the eqw rules (their base-rules methods and hand configs).
    /// </summary>
    public static class utils_expr_2 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "eqw-game-types");
            // A hash set has no order, so callers test membership (the set called as a function
            // gives the keyword or nil) rather than iterate it.
            v.bindRoot(PersistentHashSet.create(Keyword.intern(null, "eqw"), Keyword.intern(null, "sdh"), Keyword.intern(null, "edh"), Keyword.intern(null, "prisavio")));
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Game types that use the eqw card rules"));
        }
    }
    /// <summary>
    /// num-rank-a-biggest: card number to rank, 2 lowest, ace above king, jokers (b, r) on top.
    /// </summary>
    public static class utils_expr_3 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "num-rank-a-biggest");
            // Values are longs, so rank comparisons are integer. :t maps to 10 and :a to 14, so an
            // ace sorts above :k (13). A key not in the map looks up as nil.
            v.bindRoot(RT.map(Keyword.intern(null, "2"), 2L, Keyword.intern(null, "3"), 3L, Keyword.intern(null, "4"), 4L, Keyword.intern(null, "5"), 5L, Keyword.intern(null, "6"), 6L, Keyword.intern(null, "7"), 7L, Keyword.intern(null, "8"), 8L, Keyword.intern(null, "9"), 9L, Keyword.intern(null, "t"), 10L, Keyword.intern(null, "j"), 11L, Keyword.intern(null, "q"), 12L, Keyword.intern(null, "k"), 13L, Keyword.intern(null, "a"), 14L, Keyword.intern(null, "b"), 15L, Keyword.intern(null, "r"), 16L));
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Card number -> rank, ace biggest"));
        }
    }
    /// <summary>
    /// suit-rank-default: suit to rank, diamond lowest, then club, heart, spade, joker.
    /// </summary>
    public static class utils_expr_4 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "suit-rank-default");
            // Sorting by these values puts :d (0) first and :j (4) last; for example, a spade (3)
            // outranks a heart (2).
            v.bindRoot(RT.map(Keyword.intern(null, "d"), 0L, Keyword.intern(null, "c"), 1L, Keyword.intern(null, "h"), 2L, Keyword.intern(null, "s"), 3L, Keyword.intern(null, "j"), 4L));
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Suit -> rank"));
        }
    }
    public static class utils_expr_5 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "update-area-cards");
            // bindRoot replaces any earlier root, so re-evaluation swaps in a fresh
            // UpdateAreaCards.
            v.bindRoot(new UpdateAreaCards());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "area"), Symbol.intern(null, "f")) }), Keyword.intern(null, "doc"), "Maps f over the card entities (:cards-entity) of a card area"));
        }
    }
    public static class utils_expr_6 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "update-indexed-area-cards");
            // The bound instance keeps no per-call state; each call builds its own
            // IndexedCardsMapper.
            v.bindRoot(new UpdateIndexedAreaCards());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "area"), Symbol.intern(null, "f")) }), Keyword.intern(null, "doc"), "Maps f over the indexes and card entities (:cards-entity) of a card area"));
        }
    }
}
