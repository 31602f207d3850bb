using clojure.lang;

namespace norsavel.poker_utils
{
    /// <summary>
    /// (ns norsavel.poker-utils.combination.rank (:refer-clojure :exclude [compare])): first required
    /// by norsavel.poker-utils.combination, hence the class name.
    /// </summary>
    public static class combination_expr_1
    {
        public static void eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "norsavel.poker-utils.combination.rank"));
            ((IFn)new RequireNamespaceFunction()).invoke();
            LockingTransaction.runInTransaction(new RefUpdateFunction());
        }
    }
}

namespace norsavel.poker_utils.combination
{
    /// <summary>
    /// (def num-map-poker {...}): a num's rank in poker, 2 lowest and ace highest.
    /// </summary>
    public static class rank_expr_0
    {
        public static void eval()
        {
            object[] init = new object[26];
            string[] nums = { "2", "3", "4", "5", "6", "7", "8", "9", "t", "j", "q", "k", "a" };
            for (int i = 0; i < nums.Length; i++)
            {
                init[2 * i] = Keyword.intern(null, nums[i]);
                init[2 * i + 1] = (long)(i + 2);
            }
            RT.var("norsavel.poker-utils.combination.rank", "num-map-poker").bindRoot(RT.map(init));
        }
    }

    /// <summary>
    /// (def suit-map-poker {:c 1 :d 2 :h 3 :s 4}): clubs lowest, spades highest.
    /// </summary>
    public static class rank_expr_1
    {
        public static void eval()
        {
            RT.var("norsavel.poker-utils.combination.rank", "suit-map-poker").bindRoot(RT.map(Keyword.intern(null, "c"), 1L, Keyword.intern(null, "d"), 2L, Keyword.intern(null, "h"), 3L, Keyword.intern(null, "s"), 4L));
        }
    }

    /// <summary>
    /// (defn compare ([a b] ...) ([a b rank-map] ...)): the difference of two ranks, by num-map-poker
    /// unless a map is given.
    /// </summary>
    public static class rank_expr_2
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.poker-utils.combination.rank", "compare");
            v.bindRoot(new PokerRankDiffFunction());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "a"), Symbol.intern(null, "b")), RT.vector(Symbol.intern(null, "a"), Symbol.intern(null, "b"), Symbol.intern(null, "rank-map"))})));
        }
    }

    /// <summary>
    /// (defn rank-default [type om]): a combination's rank is its onmap's highest num, the num
    /// held most often.
    /// </summary>
    public static class rank_expr_3
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.poker-utils.combination.rank", "rank-default");
            v.bindRoot(new RankDefaultFunction());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "type"), Symbol.intern(null, "om"))})));
        }
    }
}

namespace norsavel.poker_utils.combination
{
    /// <summary>
    /// The namespace's last top-level form. No var of this namespace is left for it and no caller
    /// names one, so it is taken as a no-op form such as (comment ...), like the empty steps of
    /// norsavel.poker-utils.gen.
    /// </summary>
    public static class rank_expr_4
    {
        public static void eval()
        {
        }
    }
}
