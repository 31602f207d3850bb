/*
 * Implements bidding-phase helpers for nornerio.eqw.bidding as Clojure function objects, and binds
 * each one to a var together with its metadata. next-bid-pos, equal-minimum-bid?, only-one-player?
 * and all-pass? each take one state argument, either a map or a seq of alternating keys and
 * values. They read :players-num, :bid-records and :minimum-bid from it, where each bid record is
 * a sequence of a position followed by a bid. bidding-ends? combines three of these predicates by
 * reading their var roots at call time, so their eval methods must have run first. Every
 * collaborator is fetched with getRawRoot on each call, so rebinding a var's root affects later
 * calls.
 */
using System;
using System.Collections;
using clojure.lang;
public class NextBidPositionFn : AFunction {
    internal static Keyword BidRecordsKey;
    internal static Keyword PlayersNumKey;
    internal static Var FirstVar;
    internal static Var RestVar;
    internal static Var LastVar;
    internal static Var RemoveVar;
    internal static Var CycleVar;
    internal static Var PassedPositionsVar;
    internal static Var SeqVar;
    internal static Var DropWhileVar;
    internal static Var SeqPredicateVar;
    internal static Var RangeVar;
    internal static Var NotEqualVar;
    /// <summary>
    /// Keywords are interned without a namespace, so they match plain keys such as :bid-records.
    /// RT.var interns each var up front, so passed-positions only needs a root by the time invoke
    /// runs, not when this class loads.
    /// </summary>
    static NextBidPositionFn() {
        BidRecordsKey = Keyword.intern((string)null, "bid-records");
        PlayersNumKey = Keyword.intern((string)null, "players-num");
        FirstVar = RT.var("clojure.core", "first");
        RestVar = RT.var("clojure.core", "rest");
        LastVar = RT.var("clojure.core", "last");
        RemoveVar = RT.var("clojure.core", "remove");
        CycleVar = RT.var("clojure.core", "cycle");
        PassedPositionsVar = RT.var("nornerio.eqw.bidding", "passed-positions");
        SeqVar = RT.var("clojure.core", "seq");
        DropWhileVar = RT.var("clojure.core", "drop-while");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        RangeVar = RT.var("clojure.core", "range");
        NotEqualVar = RT.var("clojure.core", "not=");
    }
    public NextBidPositionFn() {
    }
    /// <summary>
    /// Returns the position that may bid next, or 0L when there is no last bid. Positions are
    /// numbered 0 through players_num - 1 in cycling order.
    /// </summary>
    public override Object invoke(Object state_arg) {
        Object state = state_arg;
        Object is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        // A seq argument, such as keyword arguments, is turned into a hash map by pairing
        // alternate elements, so (:players-num 4 :bid-records r) behaves like the map
        // {:players-num 4 :bid-records r}.
        Object state_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)state)) : state;
        Object players_num = RT.get(state_map, PlayersNumKey);
        Object bid_records = RT.get(state_map, BidRecordsKey);
        // Takes the first element (the position) of the last record; for empty or nil bid_records
        // both last and first return nil.
        Object last_bid = ((IFn)FirstVar.getRawRoot()).invoke(((IFn)LastVar.getRawRoot()).invoke(bid_records));
        // Clojure truthiness: only nil and false fail, so position 0 of a real record still passes
        // this test.
        if (!(last_bid is bool ? (bool)last_bid : last_bid != null)) {
            return 0L;
        }
        // The result is passed to remove as its predicate, so it must be callable on a position.
        Object passed_records = ((IFn)PassedPositionsVar.getRawRoot()).invoke(bid_records);
        // Used as the drop-while predicate, with Expected set to the last bidder's position before
        // the search starts.
        NotEqualPredicate not_last_bid = new NotEqualPredicate();
        not_last_bid.Expected = last_bid;
        // Walks an endless cycle of positions, skips up to the last bidder, steps past it, drops
        // passed positions and takes the first one left. With 4 players, last bidder 2 and
        // position 3 passed: cycle gives 0 1 2 3 0 1 ..., drop-while gives 2 3 0 1 ..., rest gives
        // 3 0 1 ..., remove gives 0 1 ..., and the result is 0.
        return ((IFn)FirstVar.getRawRoot()).invoke(((IFn)RemoveVar.getRawRoot()).invoke(passed_records, ((IFn)RestVar.getRawRoot()).invoke(((IFn)DropWhileVar.getRawRoot()).invoke(not_last_bid, ((IFn)CycleVar.getRawRoot()).invoke(((IFn)RangeVar.getRawRoot()).invoke(players_num))))));
    }
    /// <summary>
    /// Only the one-argument form is supported, matching the single invoke override.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
namespace nornerio.eqw {
    public static class bidding_expr_35 {
        public static void eval() {
            // RT.var interns the var, creating it if needed, so the other functions' static
            // references resolve to this same var.
            Var v = RT.var("nornerio.eqw.bidding", "next-bid-pos");
            // Binding the root is what other functions see through getRawRoot. bidding-ends? reads
            // several of these roots, so this must run before it is called.
            v.bindRoot((Object)new NextBidPositionFn());
            // Metadata marks the var private and records its map-destructuring arglist, doc string
            // and source position for tooling and docs.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys((Object)Keyword.intern((string)null, "private"), Magic.Constants.True, (Object)Keyword.intern((string)null, "arglists"), (Object)PersistentList.create((IList)new Object[1] { (Object)(APersistentVector)RT.vector(new Object[1] { (Object)(APersistentMap)RT.mapUniqueKeys((Object)Keyword.intern((string)null, "keys"), (Object)(APersistentVector)RT.vector(new Object[2] { (Object)Symbol.intern((string)null, "players-num"), (Object)Symbol.intern((string)null, "bid-records") })) }) }), (Object)Keyword.intern((string)null, "doc"), (Object)"从牌局状态返回下一个可以叫分的位置", (Object)Keyword.intern((string)null, "source-span"), (Object)(APersistentMap)RT.mapUniqueKeys((Object)Keyword.intern((string)null, "start-line"), (Object)310, (Object)Keyword.intern((string)null, "start-column"), (Object)2, (Object)Keyword.intern((string)null, "end-line"), (Object)321, (Object)Keyword.intern((string)null, "end-column"), (Object)8), (Object)Keyword.intern((string)null, "column"), (Object)2, (Object)Keyword.intern((string)null, "line"), (Object)310, (Object)Keyword.intern((string)null, "file"), (Object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"));
        }
    }
    public static class bidding_expr_36 {
        /// <summary>
        /// Empty eval body: running it has no effect.
        /// </summary>
        public static void eval() {
        }
    }
}
public class EqualMinimumBidFn : AFunction {
    internal static Keyword MinimumBidKey;
    internal static Keyword BidRecordsKey;
    internal static Var SecondVar;
    internal static Var LastVar;
    internal static Var SeqVar;
    internal static Var EqualVar;
    internal static Var SeqPredicateVar;
    static EqualMinimumBidFn() {
        MinimumBidKey = Keyword.intern((string)null, "minimum-bid");
        BidRecordsKey = Keyword.intern((string)null, "bid-records");
        SecondVar = RT.var("clojure.core", "second");
        LastVar = RT.var("clojure.core", "last");
        SeqVar = RT.var("clojure.core", "seq");
        EqualVar = RT.var("clojure.core", "=");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }
    public EqualMinimumBidFn() {
    }
    /// <summary>
    /// Returns true when the last record's bid equals :minimum-bid. If there is no last bid it
    /// returns that nil or false value, so the result is falsey.
    /// </summary>
    public override Object invoke(Object state_arg) {
        Object state = state_arg;
        Object is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        Object state_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)state)) : state;
        Object minimum_bid = RT.get(state_map, MinimumBidKey);
        Object bid_records = RT.get(state_map, BidRecordsKey);
        // second of the last record is its bid value; nil when records are empty.
        Object last_bid = ((IFn)SecondVar.getRawRoot()).invoke(((IFn)LastVar.getRawRoot()).invoke(bid_records));
        // Example: with a last record [1 60] and :minimum-bid 60, the result is true. With bid 80
        // it is false; with no records it is nil.
        return (last_bid is bool ? (bool)last_bid : last_bid != null) ? (Object)((IFn)EqualVar.getRawRoot()).invoke(last_bid, minimum_bid) : last_bid;
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
namespace nornerio.eqw {
    public static class bidding_expr_37 {
        public static void eval() {
            // Binds only-one-player?'s sibling equal-minimum-bid?, which bidding-ends? lists first
            // among its predicates.
            Var v = RT.var("nornerio.eqw.bidding", "equal-minimum-bid?");
            v.bindRoot((Object)new EqualMinimumBidFn());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys((Object)Keyword.intern((string)null, "private"), Magic.Constants.True, (Object)Keyword.intern((string)null, "arglists"), (Object)PersistentList.create((IList)new Object[1] { (Object)(APersistentVector)RT.vector(new Object[1] { (Object)(APersistentMap)RT.mapUniqueKeys((Object)Keyword.intern((string)null, "keys"), (Object)(APersistentVector)RT.vector(new Object[2] { (Object)Symbol.intern((string)null, "minimum-bid"), (Object)Symbol.intern((string)null, "bid-records") })) }) }), (Object)Keyword.intern((string)null, "doc"), (Object)"检查叫分是否等于最小叫分", (Object)Keyword.intern((string)null, "source-span"), (Object)(APersistentMap)RT.mapUniqueKeys((Object)Keyword.intern((string)null, "start-line"), (Object)336, (Object)Keyword.intern((string)null, "start-column"), (Object)2, (Object)Keyword.intern((string)null, "end-line"), (Object)340, (Object)Keyword.intern((string)null, "end-column"), (Object)62), (Object)Keyword.intern((string)null, "column"), (Object)2, (Object)Keyword.intern((string)null, "line"), (Object)336, (Object)Keyword.intern((string)null, "file"), (Object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"));
        }
    }
    public static class bidding_expr_38 {
        public static void eval() {
        }
    }
}
public class OnlyOnePlayerFn : AFunction {
    internal static Keyword BidRecordsKey;
    internal static Keyword PlayersNumKey;
    internal static Var IntoVar;
    internal static Var PassedPositionsVar;
    internal static Var SeqVar;
    internal static Var CountVar;
    internal static Var EqualVar;
    internal static Var SeqPredicateVar;
    internal static Var DecVar;
    static OnlyOnePlayerFn() {
        BidRecordsKey = Keyword.intern((string)null, "bid-records");
        PlayersNumKey = Keyword.intern((string)null, "players-num");
        IntoVar = RT.var("clojure.core", "into");
        PassedPositionsVar = RT.var("nornerio.eqw.bidding", "passed-positions");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        EqualVar = RT.var("clojure.core", "=");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        DecVar = RT.var("clojure.core", "dec");
    }
    public OnlyOnePlayerFn() {
    }
    /// <summary>
    /// True only when every position has a record and all positions except one have passed.
    /// Otherwise returns false from the first comparison.
    /// </summary>
    public override Object invoke(Object state_arg) {
        Object state = state_arg;
        Object is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        Object state_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)state)) : state;
        Object players_num = RT.get(state_map, PlayersNumKey);
        Object bid_records = RT.get(state_map, BidRecordsKey);
        // into an empty map keeps one entry per position, with later records for the same position
        // overwriting earlier ones, so its count is the number of distinct positions. Records must
        // be two-element pairs for this to work.
        Object unique_bid_records = ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, bid_records);
        Object passed_records = ((IFn)PassedPositionsVar.getRawRoot()).invoke(bid_records);
        // Example: 3 players with records from positions 0, 1, 2 and 0 gives a distinct count of
        // 3, so this is true.
        Object all_bid = ((IFn)EqualVar.getRawRoot()).invoke(RT.count(unique_bid_records), players_num);
        // The second check needs passed count == players_num - 1. Continuing the example, two
        // passed positions gives true, and one gives false.
        return (all_bid is bool ? (bool)all_bid : all_bid != null) ? (Object)((IFn)EqualVar.getRawRoot()).invoke(RT.count(passed_records), ((IFn)DecVar.getRawRoot()).invoke(players_num)) : all_bid;
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
namespace nornerio.eqw {
    public static class bidding_expr_39 {
        public static void eval() {
            Var v = RT.var("nornerio.eqw.bidding", "only-one-player?");
            v.bindRoot((Object)new OnlyOnePlayerFn());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys((Object)Keyword.intern((string)null, "private"), Magic.Constants.True, (Object)Keyword.intern((string)null, "arglists"), (Object)PersistentList.create((IList)new Object[1] { (Object)(APersistentVector)RT.vector(new Object[1] { (Object)(APersistentMap)RT.mapUniqueKeys((Object)Keyword.intern((string)null, "keys"), (Object)(APersistentVector)RT.vector(new Object[2] { (Object)Symbol.intern((string)null, "players-num"), (Object)Symbol.intern((string)null, "bid-records") })) }) }), (Object)Keyword.intern((string)null, "doc"), (Object)"其他玩家都不叫，只剩下一个玩家叫分", (Object)Keyword.intern((string)null, "source-span"), (Object)(APersistentMap)RT.mapUniqueKeys((Object)Keyword.intern((string)null, "start-line"), (Object)349, (Object)Keyword.intern((string)null, "start-column"), (Object)2, (Object)Keyword.intern((string)null, "end-line"), (Object)355, (Object)Keyword.intern((string)null, "end-column"), (Object)57), (Object)Keyword.intern((string)null, "column"), (Object)2, (Object)Keyword.intern((string)null, "line"), (Object)349, (Object)Keyword.intern((string)null, "file"), (Object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"));
        }
    }
    public static class bidding_expr_40 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Reports whether the number of passed positions equals :players-num.
/// </summary>
public class AllPassFn : AFunction {
    internal static Keyword BidRecordsKey;
    internal static Keyword PlayersNumKey;
    internal static Var PassedPositionsVar;
    internal static Var SeqVar;
    internal static Var CountVar;
    internal static Var EqualVar;
    internal static Var SeqPredicateVar;
    static AllPassFn() {
        BidRecordsKey = Keyword.intern((string)null, "bid-records");
        PlayersNumKey = Keyword.intern((string)null, "players-num");
        PassedPositionsVar = RT.var("nornerio.eqw.bidding", "passed-positions");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        EqualVar = RT.var("clojure.core", "=");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }
    public AllPassFn() {
    }
    public override Object invoke(Object state_arg) {
        Object state = state_arg;
        Object is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        Object state_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)state)) : state;
        Object bid_records = RT.get(state_map, BidRecordsKey);
        Object players_num = RT.get(state_map, PlayersNumKey);
        // = compares the count, a long, with players_num numerically, so 3 and 3L count as equal.
        // With 4 players and 4 passed positions it returns true; any other count gives false.
        return ((IFn)EqualVar.getRawRoot()).invoke(RT.count(((IFn)PassedPositionsVar.getRawRoot()).invoke(bid_records)), players_num);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
namespace nornerio.eqw {
    public static class bidding_expr_41 {
        public static void eval() {
            Var v = RT.var("nornerio.eqw.bidding", "all-pass?");
            v.bindRoot((Object)new AllPassFn());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys((Object)Keyword.intern((string)null, "private"), Magic.Constants.True, (Object)Keyword.intern((string)null, "arglists"), (Object)PersistentList.create((IList)new Object[1] { (Object)(APersistentVector)RT.vector(new Object[1] { (Object)(APersistentMap)RT.mapUniqueKeys((Object)Keyword.intern((string)null, "keys"), (Object)(APersistentVector)RT.vector(new Object[2] { (Object)Symbol.intern((string)null, "bid-records"), (Object)Symbol.intern((string)null, "players-num") })) }) }), (Object)Keyword.intern((string)null, "doc"), (Object)"检查是否所有玩家都 pass 了", (Object)Keyword.intern((string)null, "source-span"), (Object)(APersistentMap)RT.mapUniqueKeys((Object)Keyword.intern((string)null, "start-line"), (Object)365, (Object)Keyword.intern((string)null, "start-column"), (Object)2, (Object)Keyword.intern((string)null, "end-line"), (Object)368, (Object)Keyword.intern((string)null, "end-column"), (Object)58), (Object)Keyword.intern((string)null, "column"), (Object)2, (Object)Keyword.intern((string)null, "line"), (Object)365, (Object)Keyword.intern((string)null, "file"), (Object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"));
        }
    }
    public static class bidding_expr_42 {
        public static void eval() {
        }
    }
}
/// <summary>
/// A closure over one state: invoking it with a function f returns (f state). It is the mapping
/// function used by bidding-ends?.
/// </summary>
public class BiddingStateApplier : AFunction {
    /// <summary>
    /// Must be set before invoke; if it is left null, each predicate receives nil as its state.
    /// </summary>
    internal Object state;
    public BiddingStateApplier() {
    }
    public override Object invoke(Object @as) {
        // Casts its argument to IFn, so passing a non-function throws InvalidCastException.
        return ((IFn)@as).invoke(this.state);
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Reports whether bidding is over by testing the same state against several end conditions.
/// </summary>
public class BiddingEndsFn : AFunction {
    internal static Var OnlyOnePlayerVar;
    internal static Var EqualMinimumBidVar;
    internal static Var IdentityVar;
    internal static Var SomeVar;
    internal static Var MapVar;
    internal static Var AllPassVar;
    static BiddingEndsFn() {
        OnlyOnePlayerVar = RT.var("nornerio.eqw.bidding", "only-one-player?");
        EqualMinimumBidVar = RT.var("nornerio.eqw.bidding", "equal-minimum-bid?");
        IdentityVar = RT.var("clojure.core", "identity");
        SomeVar = RT.var("clojure.core", "some");
        MapVar = RT.var("clojure.core", "map");
        AllPassVar = RT.var("nornerio.eqw.bidding", "all-pass?");
    }
    public BiddingEndsFn() {
    }
    /// <summary>
    /// Returns the first truthy predicate result, or nil when none holds. Because predicates such
    /// as equal-minimum-bid? return true, the typical result is true or nil rather than a boolean
    /// false.
    /// </summary>
    public override Object invoke(Object state) {
        // Roots are read on each call, so the three predicate vars must already be bound; an
        // unbound root here would fail once it is invoked. The order sets which result some
        // returns first.
        APersistentVector continue_pred_seq = (APersistentVector)RT.vector(new Object[3] { (Object)EqualMinimumBidVar.getRawRoot(), (Object)OnlyOnePlayerVar.getRawRoot(), (Object)AllPassVar.getRawRoot() });
        // A fresh applier per call holds this state, so concurrent calls do not share it.
        BiddingStateApplier apply_state = new BiddingStateApplier();
        apply_state.state = state;
        // map over a vector produces a chunked lazy seq, so all three predicates may run even when
        // the first one already returns true. some then returns the first truthy result in vector
        // order.
        return ((IFn)SomeVar.getRawRoot()).invoke(IdentityVar.getRawRoot(), (Object)((IFn)MapVar.getRawRoot()).invoke((Object)apply_state, (Object)continue_pred_seq));
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
namespace nornerio.eqw {
    public static class bidding_expr_43 {
        public static void eval() {
            Var v = RT.var("nornerio.eqw.bidding", "bidding-ends?");
            v.bindRoot((Object)new BiddingEndsFn());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys((Object)Keyword.intern((string)null, "private"), Magic.Constants.True, (Object)Keyword.intern((string)null, "arglists"), (Object)PersistentList.create((IList)new Object[1] { (Object)(APersistentVector)RT.vector(new Object[1] { (Object)Symbol.intern((string)null, "state") }) }), (Object)Keyword.intern((string)null, "doc"), (Object)"叫分是否已经终止?", (Object)Keyword.intern((string)null, "source-span"), (Object)(APersistentMap)RT.mapUniqueKeys((Object)Keyword.intern((string)null, "start-line"), (Object)376, (Object)Keyword.intern((string)null, "start-column"), (Object)2, (Object)Keyword.intern((string)null, "end-line"), (Object)382, (Object)Keyword.intern((string)null, "end-column"), (Object)28), (Object)Keyword.intern((string)null, "column"), (Object)2, (Object)Keyword.intern((string)null, "line"), (Object)376, (Object)Keyword.intern((string)null, "file"), (Object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"));
        }
    }
    public static class bidding_expr_44 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Compares two numbers with clojure.core/&gt; and returns the boolean. It is bound to
/// can-give-up?.
/// </summary>
public class GreaterThanFn : AFunction {
    internal static Var GreaterThanVar;
    static GreaterThanFn() {
        GreaterThanVar = RT.var("clojure.core", ">");
    }
    public GreaterThanFn() {
    }
    /// <summary>
    /// Strictly greater: (80, 60) gives true and (60, 60) gives false. Non-numeric arguments make
    /// &gt; throw.
    /// </summary>
    public override Object invoke(Object boss_bid, Object give_up_min_bid) {
        return ((IFn)GreaterThanVar.getRawRoot()).invoke(boss_bid, give_up_min_bid);
    }
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio.eqw {
    public static class bidding_expr_45 {
        public static void eval() {
            // Unlike the other vars in this file, its metadata has no :private entry, so
            // can-give-up? is public.
            Var v = RT.var("nornerio.eqw.bidding", "can-give-up?");
            v.bindRoot((Object)new GreaterThanFn());
            // Arglist metadata names the two parameters boss-bid and give-up-min-bid positionally,
            // not as map keys.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys((Object)Keyword.intern((string)null, "arglists"), (Object)PersistentList.create((IList)new Object[1] { (Object)(APersistentVector)RT.vector(new Object[2] { (Object)Symbol.intern((string)null, "boss-bid"), (Object)Symbol.intern((string)null, "give-up-min-bid") }) }), (Object)Keyword.intern((string)null, "doc"), (Object)"庄家是否可以投降", (Object)Keyword.intern((string)null, "source-span"), (Object)(APersistentMap)RT.mapUniqueKeys((Object)Keyword.intern((string)null, "start-line"), (Object)392, (Object)Keyword.intern((string)null, "start-column"), (Object)2, (Object)Keyword.intern((string)null, "end-line"), (Object)395, (Object)Keyword.intern((string)null, "end-column"), (Object)32), (Object)Keyword.intern((string)null, "column"), (Object)2, (Object)Keyword.intern((string)null, "line"), (Object)392, (Object)Keyword.intern((string)null, "file"), (Object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"));
        }
    }
    public static class bidding_expr_46 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Maps a point to [point multiplier] using two multiplier sources looked up through
/// nornerio.eqw.utils/find-multiplier. The result from the second source counts as negative.
/// </summary>
public class PointMultiplierFn : AFunction {
    internal static Var SubtractVar;
    internal static Var FindMultiplierVar;
    internal static Var MultiplyVar;
    /// <summary>
    /// Both sources are plain fields set after construction and passed as the first argument to
    /// find-multiplier; nothing here assigns them.
    /// </summary>
    internal Object PrimaryMultiplierSource;
    internal Object SecondaryMultiplierSource;
    static PointMultiplierFn() {
        SubtractVar = RT.var("clojure.core", "-");
        FindMultiplierVar = RT.var("nornerio.eqw.utils", "find-multiplier");
        MultiplyVar = RT.var("clojure.core", "*");
    }
    public PointMultiplierFn() {
    }
    public override Object invoke(Object point) {
        // Delegates to invokeTyped so both entry points share the same result.
        return this.invokeTyped(point);
    }
    public override APersistentVector invokeTyped(Object point) {
        Object winner_multiplier = ((IFn)FindMultiplierVar.getRawRoot()).invoke(this.PrimaryMultiplierSource, point);
        Object minus_multiplier = ((IFn)FindMultiplierVar.getRawRoot()).invoke(this.SecondaryMultiplierSource, point);
        // Negates with unary -, so 3 becomes -3. A nil lookup stays nil instead of reaching - and
        // throwing.
        Object negated_multiplier = Util.identical(minus_multiplier, (Object)null) ? null : (Object)((IFn)SubtractVar.getRawRoot()).invoke(minus_multiplier);
        IFn multiply = (IFn)MultiplyVar.getRawRoot();
        // A missing or false primary lookup falls back to 1L, which is neutral in the product.
        Object winner_value = (winner_multiplier is bool ? (bool)winner_multiplier : winner_multiplier != null) ? winner_multiplier : (Object)1L;
        // Example: primary 2 and secondary 3 give 2 * -3 = -6. With no secondary match the result
        // is 2 * 1 = 2, and with neither match it is 1.
        Object multiplier = multiply.invoke(winner_value, (negated_multiplier is bool ? (bool)negated_multiplier : negated_multiplier != null) ? negated_multiplier : (Object)1L);
        // Returns the input point unchanged alongside its multiplier, so callers can keep point
        // and multiplier together.
        return (APersistentVector)RT.vector(new Object[2] { (Object)point, (Object)multiplier });
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
