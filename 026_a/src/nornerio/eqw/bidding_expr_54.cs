/*
 * Binds the var order-by-strength in nornerio.eqw.bidding to an OrderByStrength instance, along
 * with its metadata map, when eval runs. OrderByStrength keeps only the non-nil bids and finds the
 * largest of them. It then sorts the full input by descending key, where nil takes a key one above
 * that largest bid. Other code reaches the function through the var, so eval must run before a
 * lookup sees a bound root.
 */
using System;
using RT = clojure.lang.RT;
using Var = clojure.lang.Var;
using Keyword = clojure.lang.Keyword;
using IFn = clojure.lang.IFn;
namespace nornerio.eqw {
    public static class bidding_expr_54 {
        public static void eval() {
            // Metadata is set before the root is bound, so by the time the function is bound its
            // arglists and doc are already attached.
            Var v = RT.var("nornerio.eqw.bidding", "order-by-strength"); v.setMeta((clojure.lang.IPersistentMap)OrderByStrengthMeta.INSTANCE); v.bindRoot((object)new OrderByStrength());
        }
    }
}
/// <summary>
/// Holds the var's metadata: the arglists [_state bid-points], the doc string, and the source
/// position of the definition.
/// </summary>
public static class OrderByStrengthMeta {
    static public readonly clojure.lang.APersistentMap INSTANCE = (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)Keyword.intern((String)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {(clojure.lang.APersistentVector)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((String)null, "_state"), (object)clojure.lang.Symbol.intern((String)null, "bid-points"))}), (object)Keyword.intern((String)null, "doc"), "叫分的强度排序.\n   输入:\n   - `state`: 游戏状态, 不需要用到, 留空.\n   - `bid-points`: 可能叫分分数的序列, 其中每个元素为一个合法的叫分, 可以为 nil(不叫分).\n   叫分分数越大强度越低, 不叫分的 nil 强度最低.", (object)Keyword.intern((String)null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)Keyword.intern((String)null, "start-line"), (object)526, (object)Keyword.intern((String)null, "start-column"), (object)2, (object)Keyword.intern((String)null, "end-line"), (object)534, (object)Keyword.intern((String)null, "end-column"), (object)45), (object)Keyword.intern((String)null, "column"), (object)2, (object)Keyword.intern((String)null, "line"), (object)526, (object)Keyword.intern((String)null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc");
}
public class OrderByStrength : clojure.lang.AFunction {
    /// <summary>
    /// These core vars are resolved once in the static constructor. invoke reads each root at call
    /// time, so a rebound root takes effect on the next call.
    /// </summary>
    internal static Var SortByVar;
    internal static Var MaxVar;
    internal static Var IncVar;
    internal static Var ReduceVar;
    internal static Var GreaterThanVar;
    internal static Var SomePredicateVar;
    internal static Var FilterVar;
    static OrderByStrength() {
        SortByVar = RT.var("clojure.core", "sort-by");
        MaxVar = RT.var("clojure.core", "max");
        IncVar = RT.var("clojure.core", "inc");
        ReduceVar = RT.var("clojure.core", "reduce");
        GreaterThanVar = RT.var("clojure.core", ">");
        SomePredicateVar = RT.var("clojure.core", "some?");
        FilterVar = RT.var("clojure.core", "filter");
    }
    public override object invoke(object _state, object bid_points) {
        // The sort key for nil is one more than the largest real bid, so with bids 80, 90, 100 a
        // nil ranks as 101, the weakest. If every bid is nil, there is no largest bid and reduce
        // is skipped, since all keys are then equal.
        object numbers = ((IFn)FilterVar.getRawRoot()).invoke(SomePredicateVar.getRawRoot(), bid_points);
        object weakest = RT.seq(numbers) == null ? null : ((IFn)IncVar.getRawRoot()).invoke(((IFn)ReduceVar.getRawRoot()).invoke(MaxVar.getRawRoot(), numbers));
        OrDefault strength = new OrDefault();
        strength.Fallback = weakest;
        // The > comparator puts larger keys first. For (80 nil 100 90) the keys are 80, 101, 100
        // and 90, so the result is (nil 100 90 80). An empty input gives an empty sequence.
        return ((IFn)SortByVar.getRawRoot()).invoke(strength, GreaterThanVar.getRawRoot(), bid_points);
    }
    /// <summary>
    /// Only the two-argument call is accepted.
    /// </summary>
    public override bool HasArity(int arity) {
        return arity == 2 ? true : false;
    }
}
