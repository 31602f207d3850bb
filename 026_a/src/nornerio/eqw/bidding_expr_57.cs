/*
 * Binds the private var possible-bids, which lists every bid a position may make, ordered by
 * strength and wrapped as {:point p} maps. PossibleBids reads the minimum, maximum and step from
 * the state and builds nil followed by the inclusive range of bid values. It drops each candidate
 * for which validate-bid returns a truthy value, passes the rest to order-by-strength, and maps
 * BidPoint over the result. BidValidator carries state and pos as fields so that remove can call
 * it with one argument, and both fields must be set before it runs.
 */
using System;
using RT = clojure.lang.RT;
using Var = clojure.lang.Var;
using Keyword = clojure.lang.Keyword;
using IFn = clojure.lang.IFn;
namespace nornerio.eqw {
    public static class bidding_expr_57 {
        public static void eval() {
            Var v = RT.var("nornerio.eqw.bidding", "possible-bids"); v.setMeta((clojure.lang.IPersistentMap)PossibleBidsMeta.INSTANCE); v.bindRoot((object)new PossibleBids());
        }
    }
}
/// <summary>
/// The metadata marks the var private and records the arglist: a map destructured for minimum-bid,
/// maximum-bid and bid-step and kept whole as state, followed by pos.
/// </summary>
public static class PossibleBidsMeta {
    static public readonly clojure.lang.APersistentMap INSTANCE = (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)Keyword.intern((String)null, "private"), (object)RT.T, (object)Keyword.intern((String)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {(clojure.lang.APersistentVector)clojure.lang.RT.vector((object)clojure.lang.RT.map((object)Keyword.intern((String)null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((String)null, "minimum-bid"), (object)clojure.lang.Symbol.intern((String)null, "maximum-bid"), (object)clojure.lang.Symbol.intern((String)null, "bid-step")), (object)Keyword.intern((String)null, "as"), (object)clojure.lang.Symbol.intern((String)null, "state")), (object)clojure.lang.Symbol.intern((String)null, "pos"))}), (object)Keyword.intern((String)null, "doc"), "返回 `pos` 位置下所有可能的叫分, 并按强度排序.\n   - 返回值为一个序列, 是排序后的所有可能叫分, 包括 nil(不叫分).\n   先过滤出所有合法的叫分, 然后再调用排序函数", (object)Keyword.intern((String)null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)Keyword.intern((String)null, "start-line"), (object)549, (object)Keyword.intern((String)null, "start-column"), (object)2, (object)Keyword.intern((String)null, "end-line"), (object)558, (object)Keyword.intern((String)null, "end-column"), (object)43), (object)Keyword.intern((String)null, "column"), (object)2, (object)Keyword.intern((String)null, "line"), (object)549, (object)Keyword.intern((String)null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc");
}
/// <summary>
/// Wraps one bid value in a map under :point; a nil bid gives {:point nil}.
/// </summary>
public class BidPoint : clojure.lang.AFunction {
    internal static Keyword PointKey;
    static BidPoint() {
        PointKey = Keyword.intern((String)null, "point");
    }
    public clojure.lang.APersistentMap invokeTyped(object point) {
        return (clojure.lang.APersistentMap)RT.mapUniqueKeys(PointKey, point);
    }
    public override object invoke(object point) {
        return invokeTyped(point);
    }
    public override bool HasArity(int arity) {
        return arity == 1 ? true : false;
    }
}
/// <summary>
/// One-argument predicate that closes over state and pos. Both fields are left null by construction
/// and are assigned by the caller.
/// </summary>
public class BidValidator : clojure.lang.AFunction, Magic.Function<bool, object> {
    internal static Keyword PosKey;
    internal static Keyword BidPointKey;
    internal static Var ValidateBidVar;
    internal object state;
    internal object pos;
    static BidValidator() {
        PosKey = Keyword.intern((String)null, "pos");
        BidPointKey = Keyword.intern((String)null, "point");
        ValidateBidVar = RT.var("nornerio.eqw.bidding", "validate-bid");
    }
    /// <summary>
    /// Builds the bid map {:pos pos :point point} and passes it, together with the state, to
    /// validate-bid, reading that var's root on every call. Any result other than nil or false
    /// counts as true.
    /// </summary>
    public bool invokeTyped(object point) {
        return RT.booleanCast(((IFn)ValidateBidVar.getRawRoot()).invoke(state, (object)RT.mapUniqueKeys(PosKey, pos, BidPointKey, point)));
    }
    /// <summary>
    /// Boxes the bool into the shared true or false constants for the untyped path.
    /// </summary>
    public override object invoke(object point) {
        return invokeTyped(point) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
    }
    public override bool HasArity(int arity) {
        return arity == 1 ? true : false;
    }
}
public class PossibleBids : clojure.lang.AFunction {
    /// <summary>
    /// Keywords and vars are interned once when the class initializes. The position keywords feed
    /// the metadata attached in invoke, and the vars are dereferenced on each call.
    /// </summary>
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword MinimumBidKey;
    internal static Keyword EndColumnKey;
    internal static Keyword PosKey;
    internal static Keyword MaximumBidKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword PointKey;
    internal static Keyword BidStepKey;
    internal static Var IncVar;
    internal static Var OrderByStrengthVar;
    internal static Var RemoveVar;
    internal static Var SeqVar;
    internal static Var MapVar;
    internal static Var SeqPredicateVar;
    internal static Var RangeVar;
    internal static Var ValidateBidVar;
    internal static Var ConsVar;
    static PossibleBids() {
        StartLineKey = Keyword.intern((String)null, "start-line");
        SourceSpanKey = Keyword.intern((String)null, "source-span");
        MinimumBidKey = Keyword.intern((String)null, "minimum-bid");
        EndColumnKey = Keyword.intern((String)null, "end-column");
        PosKey = Keyword.intern((String)null, "pos");
        MaximumBidKey = Keyword.intern((String)null, "maximum-bid");
        ColumnKey = Keyword.intern((String)null, "column");
        LineKey = Keyword.intern((String)null, "line");
        EndLineKey = Keyword.intern((String)null, "end-line");
        StartColumnKey = Keyword.intern((String)null, "start-column");
        PointKey = Keyword.intern((String)null, "point");
        BidStepKey = Keyword.intern((String)null, "bid-step");
        IncVar = RT.var("clojure.core", "inc");
        OrderByStrengthVar = RT.var("nornerio.eqw.bidding", "order-by-strength");
        RemoveVar = RT.var("clojure.core", "remove");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        RangeVar = RT.var("clojure.core", "range");
        ValidateBidVar = RT.var("nornerio.eqw.bidding", "validate-bid");
        ConsVar = RT.var("clojure.core", "cons");
    }
    public override object invoke(object __state, object pos) {
        // This is the same seq-to-map step as in possible-declare-dealer: keyword arguments passed
        // as a seq become a hash map before the keys are read.
        object is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(__state);
        object state = RT.booleanCast(is_seq) ? (object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)__state)) : __state;
        object min_v = RT.get(state, MinimumBidKey);
        object max_v = RT.get(state, MaximumBidKey);
        object step_v = RT.get(state, BidStepKey);
        // The mapping function carries source-position metadata; this metadata does not change
        // what the function returns.
        clojure.lang.IObj to_bid_point = ((clojure.lang.IObj)new BidPoint()).withMeta(RT.mapUniqueKeys(LineKey, (object)558, ColumnKey, (object)14, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, (object)558, StartColumnKey, (object)14, EndLineKey, (object)558, EndColumnKey, (object)40)));
        // Both fields are set right after construction, before the validator is handed to remove,
        // because invokeTyped reads them.
        BidValidator validator = new BidValidator();
        validator.state = state;
        validator.pos = pos;
        // max is incremented because range excludes its end, and nil (no bid) is prepended. With
        // minimum 80, maximum 100 and step 10 the candidates are (nil 80 90 100). With the minimum
        // above the maximum, only (nil) remains.
        object points = ((IFn)ConsVar.getRawRoot()).invoke(null, ((IFn)RangeVar.getRawRoot()).invoke(min_v, ((IFn)IncVar.getRawRoot()).invoke(max_v), step_v));
        // remove keeps the candidates for which the validator returns false. If validate-bid
        // returns nil for all four candidates, the list stays whole and order-by-strength returns
        // (nil 100 90 80).
        object ordered = ((IFn)OrderByStrengthVar.getRawRoot()).invoke(state, ((IFn)RemoveVar.getRawRoot()).invoke(validator, points));
        // Each ordered value becomes a map, which gives ({:point nil} {:point 100} {:point 90}
        // {:point 80}) for that example.
        return ((IFn)MapVar.getRawRoot()).invoke(to_bid_point, ordered);
    }
    public override bool HasArity(int arity) {
        return arity == 2 ? true : false;
    }
}
