/// <summary>
/// Finds every pair in a hand. PairGrouper groups the cards by their [suit num] tuple with group-by
/// and juxt. PairPredicate then keeps only the map entries whose grouped value holds exactly two
/// cards, and map val returns a lazy seq of those two-card groups. For example, two hearts 5s,
/// three hearts 6s and one spade 7 give a single group, the two hearts 5s; the three 6s are
/// dropped, not split. core_expr_57.eval binds this as the root of nornerio.eqw.core/pairs, so it
/// must run before anything resolves that var.
/// </summary>
public class PairPredicate : clojure.lang.AFunction, Magic.Function<bool, object>
{
    internal static clojure.lang.Var ValueVar;

    internal static clojure.lang.Var CountVar;

    internal static clojure.lang.Var EqualVar;

    static PairPredicate()
    {
        ValueVar = clojure.lang.RT.@var("clojure.core", "val");
        CountVar = clojure.lang.RT.@var("clojure.core", "count");
        EqualVar = clojure.lang.RT.@var("clojure.core", "=");
    }
    public PairPredicate()
    {
    }

    /// <summary>
    /// Receives one group-by map entry, whose (val entry) is the vector of cards sharing a suit and
    /// num. Only a count of exactly 2 passes, so groups of 1 or of 3 or more are rejected.
    /// </summary>
    public bool invokeTyped(object entry)
    {
        return 2L == clojure.lang.RT.count(((clojure.lang.IFn)ValueVar.getRawRoot()).invoke(entry));
    }
    
    /// <summary>
    /// Boxed form used when filter calls this as an ordinary Clojure function; it returns the Magic
    /// boolean constants so filter tests truthiness as usual.
    /// </summary>
    public override object invoke(object entry)
    {
        return invokeTyped(entry) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
    }

    /// <summary>
    /// Only arity 1 is reported, matching the single-entry calls filter makes.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}

public class PairGrouper : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword SuitKey;

    internal static clojure.lang.Keyword NumKey;

    internal static clojure.lang.Var GroupByVar;

    internal static clojure.lang.Var JuxtVar;

    internal static clojure.lang.Var ValueVar;

    internal static clojure.lang.Var MapVar;

    internal static clojure.lang.Var FilterVar;

    internal static clojure.lang.Var CountVar;

    internal static clojure.lang.Var EqualVar;

    static PairGrouper()
    {
        SuitKey = clojure.lang.Keyword.intern((string)null, "suit");
        NumKey = clojure.lang.Keyword.intern((string)null, "num");
        GroupByVar = clojure.lang.RT.@var("clojure.core", "group-by");
        JuxtVar = clojure.lang.RT.@var("clojure.core", "juxt");
        ValueVar = clojure.lang.RT.@var("clojure.core", "val");
        MapVar = clojure.lang.RT.@var("clojure.core", "map");
        FilterVar = clojure.lang.RT.@var("clojure.core", "filter");
        CountVar = clojure.lang.RT.@var("clojure.core", "count");
        EqualVar = clojure.lang.RT.@var("clojure.core", "=");
    }
    public PairGrouper()
    {
    }
    
    /// <summary>
    /// Every clojure.core var is read through getRawRoot on each call, so a rebound root is seen at
    /// once. Empty or nil cards give an empty group map and so an empty seq. The result follows the
    /// group map's entry order, not the order of the cards.
    /// </summary>
    public override object invoke(object cards)
    {
        return ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(ValueVar.getRawRoot(), ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new PairPredicate(), ((clojure.lang.IFn)GroupByVar.getRawRoot()).invoke(((clojure.lang.IFn)JuxtVar.getRawRoot()).invoke(SuitKey, NumKey), cards)));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.eqw
{
    public static class core_expr_57
    {
        public static void eval()
        {
            // Sets the var's root before its metadata. The metadata holds only arglists [cards],
            // the doc string and the source location, and it does not change how the var is
            // called.
            clojure.lang.Var c = clojure.lang.RT.@var("nornerio.eqw.core", "pairs");
            c.bindRoot(new PairGrouper());
            c.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "cards")})}), clojure.lang.Keyword.intern((string)null, "doc"), "返回所有对子", clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), 756, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 762, clojure.lang.Keyword.intern((string)null, "end-column"), 19}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 756, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"}));
        }
    }

    public static class core_expr_58
    {
        public static void eval()
        {
        }
    }
}
