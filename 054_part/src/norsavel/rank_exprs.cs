using clojure.lang;

namespace norsavel.big_two
{
    /// <summary>
    /// (ns norsavel.big-two.combination.rank (:require [norsavel.poker-utils.combination.rank :as
    /// p-rank] [norsavel.poker-utils.combination.onmap :as om])): first required by
    /// norsavel.big-two.combination, hence the class name.
    /// </summary>
    public static class combination_expr_2
    {
        public static void eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "norsavel.big-two.combination.rank"));
            ((IFn)new NamespaceLoader()).invoke();
            LockingTransaction.runInTransaction(new RefUpdater());
        }
    }
}

namespace norsavel.big_two.combination
{
    /// <summary>
    /// (def suit-map-dchs {:d 1 :c 2 :h 3 :s 4}): diamonds lowest, then clubs, hearts, spades.
    /// </summary>
    public static class rank_expr_0
    {
        public static void eval()
        {
            RT.var("norsavel.big-two.combination.rank", "suit-map-dchs").bindRoot(RT.map(Keyword.intern(null, "d"), 1L, Keyword.intern(null, "c"), 2L, Keyword.intern(null, "h"), 3L, Keyword.intern(null, "s"), 4L));
        }
    }

    /// <summary>
    /// (def num-map-2-best (assoc p-rank/num-map-poker :2 15)): 3 lowest, ace, then 2 highest.
    /// </summary>
    public static class rank_expr_1
    {
        public static void eval()
        {
            RT.var("norsavel.big-two.combination.rank", "num-map-2-best").bindRoot(((IFn)RT.var("clojure.core", "assoc").getRawRoot()).invoke(RT.var("norsavel.poker-utils.combination.rank", "num-map-poker").getRawRoot(), Keyword.intern(null, "2"), 15L));
        }
    }

    /// <summary>
    /// (defn compare-num ...): two nums by their rank, num-map-2-best unless a map is given.
    /// </summary>
    public static class rank_expr_2
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination.rank", "compare-num");
            v.bindRoot(new RankComparer());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "num1"), Symbol.intern(null, "num2")), RT.vector(Symbol.intern(null, "num1"), Symbol.intern(null, "num2"), Symbol.intern(null, "rank-map"))})));
        }
    }

    /// <summary>
    /// (defn compare-suit ...): two suits by suit-map-dchs unless a map is given.
    /// </summary>
    public static class rank_expr_3
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination.rank", "compare-suit");
            v.bindRoot(new SuitComparer());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "suit1"), Symbol.intern(null, "suit2")), RT.vector(Symbol.intern(null, "suit1"), Symbol.intern(null, "suit2"), Symbol.intern(null, "rank-map"))})));
        }
    }

    /// <summary>
    /// (defn compare-cards-num ...)
    /// </summary>
    public static class rank_expr_4
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination.rank", "compare-cards-num");
            v.bindRoot(new CardNumComparer());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "card1"), Symbol.intern(null, "card2")), RT.vector(Symbol.intern(null, "card1"), Symbol.intern(null, "card2"), Symbol.intern(null, "rank-map"))})));
        }
    }

    /// <summary>
    /// (defn compare-cards-suit ...)
    /// </summary>
    public static class rank_expr_5
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination.rank", "compare-cards-suit");
            v.bindRoot(new CardSuitComparer());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "card1"), Symbol.intern(null, "card2")), RT.vector(Symbol.intern(null, "card1"), Symbol.intern(null, "card2"), Symbol.intern(null, "rank-map"))})));
        }
    }

    /// <summary>
    /// (defn compare-cards [card1 card2]): by num, then by suit.
    /// </summary>
    public static class rank_expr_6
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination.rank", "compare-cards");
            v.bindRoot(new CardComparer());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "card1"), Symbol.intern(null, "card2"))})));
        }
    }

    /// <summary>
    /// (defn sort-cards [cards]): low to high.
    /// </summary>
    public static class rank_expr_7
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination.rank", "sort-cards");
            v.bindRoot(new CardSorter());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "cards"))})));
        }
    }

    /// <summary>
    /// (defn sort-common-combis [combis]): each combination sorted, the combinations by their highest card.
    /// </summary>
    public static class rank_expr_8
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination.rank", "sort-common-combis");
            v.bindRoot(new LastCardSorter());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "combis"))})));
        }
    }

    /// <summary>
    /// The onmap of nums ordered by compare-num under rank-map. No caller names this var: its name is inferred.
    /// </summary>
    public static class rank_expr_9
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination.rank", "nums-onmap");
            v.bindRoot(new NumMapBuilder());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "nums"), Symbol.intern(null, "rank-map"))})));
        }
    }

    /// <summary>
    /// (defn num-rank [type-name om]): the num that ranks a combination, a 2 3 4 5 with the ace ranking to the 5.
    /// </summary>
    public static class rank_expr_10
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination.rank", "num-rank");
            v.bindRoot(new HandRankMatcher());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "type-name"), Symbol.intern(null, "om"))})));
        }
    }

    /// <summary>
    /// The namespace's last top-level form. No var of this namespace is left for it and no caller
    /// names one, so it is taken as a no-op form such as (comment ...).
    /// </summary>
    public static class rank_expr_11
    {
        public static void eval()
        {
        }
    }
}
