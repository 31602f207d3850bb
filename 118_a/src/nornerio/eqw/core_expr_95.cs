using clojure.lang;

/// <summary>
/// Appends a follow of pairCount pairs to every leaf of a follow tree. A nil tree starts from
/// select-pairs over the pool; an inner node recurses into its children with its own cards left out
/// of the pool; a leaf with no pool gets the pairs as its one child; a leaf with a pool has its
/// select count raised by two cards per pair.
/// </summary>
public class AppendPairsFunction : AFunction {
    internal static Keyword ChildrenKey;
    internal static Keyword CardsKey;
    internal static Keyword PossibleKey;
    internal static Var SetVar;
    internal static Var UpdateVar;
    internal static Var SelectPairsVar;
    internal static Var PairsVar;
    internal static Var RemoveVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var SeqPredVar;
    internal static Var EmptyPredVar;
    static AppendPairsFunction() {
        ChildrenKey = Keyword.intern(null, "children");
        CardsKey = Keyword.intern(null, "cards");
        PossibleKey = Keyword.intern(null, "possible");
        SetVar = RT.var("clojure.core", "set");
        UpdateVar = RT.var("clojure.core", "update");
        SelectPairsVar = RT.var("nornerio.eqw.core", "select-pairs");
        PairsVar = RT.var("nornerio.eqw.core", "pairs");
        RemoveVar = RT.var("clojure.core", "remove");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
        EmptyPredVar = RT.var("clojure.core", "empty?");
    }
    public override object invoke(object tree, object cardsPool, object pairCount) {
        if (!RT.booleanCast(tree)) {
            return ((IFn)SelectPairsVar.getRawRoot()).invoke(((IFn)PairsVar.getRawRoot()).invoke(cardsPool), pairCount, cardsPool);
        }
        object node = RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(tree)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(tree)) : tree;
        object cards = RT.get(node, CardsKey);
        object children = RT.get(node, ChildrenKey);
        object possible = RT.get(node, PossibleKey);
        object possibleCards = ((IFn)RemoveVar.getRawRoot()).invoke(((IFn)SetVar.getRawRoot()).invoke(cards), cardsPool);
        if (!RT.booleanCast(((IFn)EmptyPredVar.getRawRoot()).invoke(children))) {
            return ((IFn)UpdateVar.getRawRoot()).invoke(tree, ChildrenKey, new ChildrenRemovalMapper() { Transform = this, Excluded = possibleCards, Context = pairCount });
        }
        if (!RT.booleanCast(possible)) {
            object pool = ((IFn)SetVar.getRawRoot()).invoke(possibleCards);
            return ((IFn)AssocVar.getRawRoot()).invoke(tree, ChildrenKey, RT.vector(((IFn)SelectPairsVar.getRawRoot()).invoke(((IFn)PairsVar.getRawRoot()).invoke(pool), pairCount, pool)));
        }
        return ((IFn)UpdateVar.getRawRoot()).invoke(tree, PossibleKey, new PairPossibleRefresher() { PairCount = pairCount });
    }
    public override bool HasArity(int c) {
        return c == 3;
    }
}

/// <summary>
/// Raises the select count of a leaf's pool by a number of single cards.
/// </summary>
public class SinglesPossibleUpdater : AFunction {
    internal static Keyword SelectCountKey = Keyword.intern(null, "select-count");
    internal static Var UpdateVar = RT.var("clojure.core", "update");
    internal static Var PlusVar = RT.var("clojure.core", "+");
    internal object Count;
    public override object invoke(object possible) {
        return ((IFn)UpdateVar.getRawRoot()).invoke(possible, SelectCountKey, PlusVar.getRawRoot(), Count);
    }
    public override bool HasArity(int c) {
        return c == 1;
    }
}

/// <summary>
/// Appends count free single cards to every leaf of a follow tree: a leaf with a pool selects that
/// many more, a fixed leaf gets a child choosing them from what is left (or taking all of it when
/// no more remain), an inner node recurses.
/// </summary>
public class AppendSinglesFunction : AFunction {
    internal static Keyword ChildrenKey = Keyword.intern(null, "children");
    internal static Keyword CardsKey = Keyword.intern(null, "cards");
    internal static Keyword PossibleKey = Keyword.intern(null, "possible");
    internal static Keyword CardsPoolKey = Keyword.intern(null, "cards-pool");
    internal static Keyword SelectCountKey = Keyword.intern(null, "select-count");
    internal static Var SetVar = RT.var("clojure.core", "set");
    internal static Var UpdateVar = RT.var("clojure.core", "update");
    internal static Var RemoveVar = RT.var("clojure.core", "remove");
    internal static Var AssocVar = RT.var("clojure.core", "assoc");
    internal static Var EmptyPredVar = RT.var("clojure.core", "empty?");
    object Leaf(object pool, object count) {
        return RT.count(pool) <= RT.intCast(count) ? RT.mapUniqueKeys(CardsKey, pool) : RT.mapUniqueKeys(PossibleKey, RT.mapUniqueKeys(CardsPoolKey, pool, SelectCountKey, count));
    }
    public override object invoke(object tree, object cardsPool, object count) {
        object pool = ((IFn)SetVar.getRawRoot()).invoke(cardsPool);
        if (!RT.booleanCast(tree)) {
            return Leaf(pool, count);
        }
        object cards = RT.get(tree, CardsKey);
        object children = RT.get(tree, ChildrenKey);
        object possibleCards = ((IFn)RemoveVar.getRawRoot()).invoke(((IFn)SetVar.getRawRoot()).invoke(cards), pool);
        if (!RT.booleanCast(((IFn)EmptyPredVar.getRawRoot()).invoke(children))) {
            return ((IFn)UpdateVar.getRawRoot()).invoke(tree, ChildrenKey, new ChildrenRemovalMapper() { Transform = this, Excluded = possibleCards, Context = count });
        }
        if (!RT.booleanCast(RT.get(tree, PossibleKey))) {
            return ((IFn)AssocVar.getRawRoot()).invoke(tree, ChildrenKey, RT.vector(Leaf(((IFn)SetVar.getRawRoot()).invoke(possibleCards), count)));
        }
        return ((IFn)UpdateVar.getRawRoot()).invoke(tree, PossibleKey, new SinglesPossibleUpdater() { Count = count });
    }
    public override bool HasArity(int c) {
        return c == 3;
    }
}

/// <summary>
/// Follow tree for a thrown lead: the lead is split into tractors, pairs and singles, and the
/// follower's cards must answer them in that order: each tractor longest first with append-tractor,
/// then all the pairs with append-pairs, then the singles as free picks from what is left.
/// </summary>
public class ThrowTreeFunction : AFunction {
    internal static Keyword TractorsKey = Keyword.intern(null, "tractors");
    internal static Keyword PairsKey = Keyword.intern(null, "pairs");
    internal static Keyword SinglesKey = Keyword.intern(null, "singles");
    internal static Var GroupCardsTypeVar = RT.var("nornerio.eqw.core", "group-cards-type");
    internal static Var TractorLevelVar = RT.var("nornerio.eqw.core", "tractor-level");
    internal static Var AppendTractorVar = RT.var("nornerio.eqw.core", "append-tractor");
    internal static Var AppendPairsVar = RT.var("nornerio.eqw.core", "append-pairs");
    internal static Var SortByVar = RT.var("clojure.core", "sort-by");
    internal static Var GreaterVar = RT.var("clojure.core", ">");
    public override object invoke(object state, object leaderCards, object handCards) {
        object groups = ((IFn)GroupCardsTypeVar.getRawRoot()).invoke(state, leaderCards);
        object tree = null;
        object tractors = ((IFn)SortByVar.getRawRoot()).invoke(TractorLevelVar.getRawRoot(), GreaterVar.getRawRoot(), RT.get(groups, TractorsKey));
        for (ISeq s = RT.seq(tractors); s != null; s = s.next()) {
            tree = ((IFn)AppendTractorVar.getRawRoot()).invoke(state, tree, handCards, ((IFn)TractorLevelVar.getRawRoot()).invoke(s.first()));
        }
        int pairs = RT.count(RT.get(groups, PairsKey));
        if (pairs > 0) {
            tree = ((IFn)AppendPairsVar.getRawRoot()).invoke(tree, handCards, (long)pairs);
        }
        int singles = RT.count(RT.get(groups, SinglesKey));
        if (singles > 0) {
            tree = new AppendSinglesFunction().invoke(tree, handCards, (long)singles);
        }
        return tree;
    }
    public override bool HasArity(int c) {
        return c == 3;
    }
}

namespace nornerio.eqw {
    public static class core_expr_95 {
        /// <summary>
        /// Binds append-pairs, declared earlier for the tractor trees.
        /// </summary>
        public static void eval() {
            Var v = RT.var("nornerio.eqw.core", "append-pairs");
            v.bindRoot(new AppendPairsFunction());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "tree"), Symbol.intern(null, "cards-pool"), Symbol.intern(null, "pair-count"))), Keyword.intern(null, "doc"), "在传入的跟牌树的叶子节点上追加对子跟牌情况"));
        }
    }
    public static class core_expr_96 {
        public static void eval() {
        }
    }
    public static class core_expr_97 {
        /// <summary>
        /// Binds throw-tree, the follow tree for a thrown lead.
        /// </summary>
        public static void eval() {
            Var v = RT.var("nornerio.eqw.core", "throw-tree");
            v.bindRoot(new ThrowTreeFunction());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "leader-cards"), Symbol.intern(null, "hand-cards"))), Keyword.intern(null, "doc"), "首家甩牌时的跟牌树：依次按拖拉机（由长到短）、对子、单牌跟牌"));
        }
    }
    public static class core_expr_98 {
        public static void eval() {
        }
    }
    public static class core_expr_99 {
        public static void eval() {
        }
    }
    public static class core_expr_100 {
        public static void eval() {
        }
    }
}
