/*
 * Binds the private var possible-declare-dealer to a PossibleDeclareDealer, along with its
 * metadata. Given a game state, the function returns a one-element vector holding a map with the
 * dealer position, the dealer's bid and a bid multiplier. The multiplier comes from
 * find-multiplier in nornerio.eqw.utils, which is given the bid read from the first round of the
 * score strategy and the boss bid. The position argument is accepted but never read.
 */
using System;
using RT = clojure.lang.RT;
using Var = clojure.lang.Var;
using Keyword = clojure.lang.Keyword;
using IFn = clojure.lang.IFn;
namespace nornerio.eqw {
    public static class bidding_expr_56 {
        public static void eval() {
            Var v = clojure.lang.RT.var("nornerio.eqw.bidding", "possible-declare-dealer"); v.setMeta((clojure.lang.IPersistentMap)PossibleDeclareDealerMeta.INSTANCE); v.bindRoot((object)new PossibleDeclareDealer());
        }
    }
}
/// <summary>
/// The metadata marks the var private and records the destructured arglist: a map with keys boss,
/// boss-bid and score-strategy, followed by _pos.
/// </summary>
public static class PossibleDeclareDealerMeta {
    static public readonly clojure.lang.APersistentMap INSTANCE = (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)Keyword.intern((String)null, "private"), (object)RT.T, (object)Keyword.intern((String)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {(clojure.lang.APersistentVector)clojure.lang.RT.vector((object)clojure.lang.RT.map((object)Keyword.intern((String)null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((String)null, "boss"), (object)clojure.lang.Symbol.intern((String)null, "boss-bid"), (object)clojure.lang.Symbol.intern((String)null, "score-strategy"))), (object)clojure.lang.Symbol.intern((String)null, "_pos"))}), (object)Keyword.intern((String)null, "doc"), "返回庄家声明信息", (object)Keyword.intern((String)null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)Keyword.intern((String)null, "start-line"), (object)541, (object)Keyword.intern((String)null, "start-column"), (object)2, (object)Keyword.intern((String)null, "end-line"), (object)547, (object)Keyword.intern((String)null, "end-column"), (object)78), (object)Keyword.intern((String)null, "column"), (object)2, (object)Keyword.intern((String)null, "line"), (object)541, (object)Keyword.intern((String)null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc");
}
public class PossibleDeclareDealer : clojure.lang.AFunction {
    /// <summary>
    /// Keywords and vars are interned once by the static constructor. The vars are dereferenced on
    /// each call, so the current root of find-multiplier is the one used.
    /// </summary>
    internal static Keyword DealerPosKey;
    internal static Keyword MultiplierKey;
    internal static Keyword DealerBidKey;
    internal static Keyword BossKey;
    internal static Keyword BossBidKey;
    internal static Keyword BidMultiplierKey;
    internal static Keyword ScoreStrategyKey;
    internal static Keyword RoundsKey;
    internal static Keyword BidKey;
    internal static Var FirstVar;
    internal static Var SecondVar;
    internal static Var FindMultiplierVar;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;
    static PossibleDeclareDealer() {
        DealerPosKey = Keyword.intern((String)null, "dealer-pos");
        MultiplierKey = Keyword.intern((String)null, "multiplier");
        DealerBidKey = Keyword.intern((String)null, "dealer-bid");
        BossKey = Keyword.intern((String)null, "boss");
        BossBidKey = Keyword.intern((String)null, "boss-bid");
        BidMultiplierKey = Keyword.intern((String)null, "bid-multiplier");
        ScoreStrategyKey = Keyword.intern((String)null, "score-strategy");
        RoundsKey = Keyword.intern((String)null, "rounds");
        BidKey = Keyword.intern((String)null, "bid");
        FirstVar = RT.var("clojure.core", "first");
        SecondVar = RT.var("clojure.core", "second");
        FindMultiplierVar = RT.var("nornerio.eqw.utils", "find-multiplier");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }
    public clojure.lang.APersistentVector invokeTyped(object __state, object _pos) {
        // A state passed as a seq, such as keyword arguments, is turned into a hash map of
        // alternating keys and values, so (:boss 2 :boss-bid 80) becomes {:boss 2, :boss-bid 80}.
        // A map passes through unchanged.
        object is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(__state);
        object state = RT.booleanCast(is_seq) ? (object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)__state)) : __state;
        object boss = RT.get(state, BossKey);
        object boss_bid = RT.get(state, BossBidKey);
        object score_strategy = RT.get(state, ScoreStrategyKey);
        // Takes :rounds of the score strategy, then its first element, then the second item of
        // that (the value, when the element is a map entry), then :multiplier and then :bid.
        // first, second and keyword lookup all yield nil on nil, so any missing link gives a nil
        // bid rather than an error.
        object bid = ((IFn)BidKey).invoke(((IFn)MultiplierKey).invoke(((IFn)SecondVar.getRawRoot()).invoke(((IFn)FirstVar.getRawRoot()).invoke(((IFn)RoundsKey).invoke(score_strategy)))));
        // The result is always a vector holding exactly one map.
        return (clojure.lang.APersistentVector)RT.vector((object)RT.mapUniqueKeys(DealerPosKey, boss, DealerBidKey, boss_bid, BidMultiplierKey, ((IFn)FindMultiplierVar.getRawRoot()).invoke(bid, boss_bid)));
    }
    /// <summary>
    /// Untyped entry point that delegates to invokeTyped.
    /// </summary>
    public override object invoke(object __state, object _pos) {
        return invokeTyped(__state, _pos);
    }
    public override bool HasArity(int arity) {
        return arity == 2 ? true : false;
    }
}
