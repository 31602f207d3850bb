/*
 * Binds robot-move, which builds an automatic move for a seat during bidding by taking the first
 * entry that possible-moves returns and tagging it. The state is turned into a map first; then the
 * same :next-act test that possible-moves uses decides the tags: the two declaration acts get
 * their act, the position and :label :auto, while any other act makes the move a :bid act with the
 * position. An empty move list gives nil. A second loader next to it does nothing.
 */
using System;
using RT = clojure.lang.RT;
using Var = clojure.lang.Var;
using Keyword = clojure.lang.Keyword;
namespace nornerio.eqw {
    public static class bidding_expr_60 {
        public static void eval() {
            // Registers robot-move, which picks automatic moves in the bidding stage.
            Var v = RT.var("nornerio.eqw.bidding", "robot-move"); v.setMeta((clojure.lang.IPersistentMap)RobotMoveMeta.INSTANCE); v.bindRoot((object)new RobotMove());
        }
    }
    public static class bidding_expr_61 {
        /// <summary>
        /// Loads nothing; kept so the numbered load sequence stays complete.
        /// </summary>
        public static void eval() {
        }
    }
}
public static class RobotMoveMeta {
    static public readonly clojure.lang.APersistentMap INSTANCE = (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)Keyword.intern((String)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {(clojure.lang.APersistentVector)clojure.lang.RT.vector((object)clojure.lang.RT.map((object)Keyword.intern((String)null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((String)null, "next-act")), (object)Keyword.intern((String)null, "as"), (object)clojure.lang.Symbol.intern((String)null, "state")), (object)clojure.lang.Symbol.intern((String)null, "pos"))}), (object)Keyword.intern((String)null, "doc"), "叫分阶段的自动行动。\n   :declare-start-bid 和 :declare-dealer 标记 :label :auto，立即自动执行；\n   叫分行动不标记。", (object)Keyword.intern((String)null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)Keyword.intern((String)null, "start-line"), (object)594, (object)Keyword.intern((String)null, "start-column"), (object)2, (object)Keyword.intern((String)null, "end-line"), (object)604, (object)Keyword.intern((String)null, "end-column"), (object)33), (object)Keyword.intern((String)null, "column"), (object)2, (object)Keyword.intern((String)null, "line"), (object)594, (object)Keyword.intern((String)null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc");
}
/// <summary>
/// Only the arity check is defined here; it needs exactly a state and a position.
/// </summary>
public class RobotMove : clojure.lang.AFunction {
    internal static Keyword PosKey;
    internal static Keyword ActKey;
    internal static Keyword DeclareStartBidKeyAlt;
    internal static Keyword LabelKey;
    internal static Keyword NextActKeyAlt;
    internal static Keyword AutoKey;
    internal static Keyword DeclareDealerKeyAlt;
    internal static Keyword BidKeyAlt;
    internal static Var FirstVarAlt;
    internal static Var MergeVar;
    internal static Var PossibleMovesVar;
    internal static Var AssocVar;
    internal static Var SeqVarAlt;
    internal static Var SeqPredicateVarAlt;
    /// <summary>
    /// Vars are captured once, but their roots are read on each call, so a rebinding of
    /// possible-moves is picked up by later calls.
    /// </summary>
    static RobotMove() {
        PosKey = Keyword.intern((String)null, "pos");
        ActKey = Keyword.intern((String)null, "act");
        DeclareStartBidKeyAlt = Keyword.intern((String)null, "declare-start-bid");
        LabelKey = Keyword.intern((String)null, "label");
        NextActKeyAlt = Keyword.intern((String)null, "next-act");
        AutoKey = Keyword.intern((String)null, "auto");
        DeclareDealerKeyAlt = Keyword.intern((String)null, "declare-dealer");
        BidKeyAlt = Keyword.intern((String)null, "bid");
        FirstVarAlt = RT.var("clojure.core", "first");
        MergeVar = RT.var("clojure.core", "merge");
        PossibleMovesVar = RT.var("nornerio.eqw.bidding", "possible-moves");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVarAlt = RT.var("clojure.core", "seq");
        SeqPredicateVarAlt = RT.var("clojure.core", "seq?");
    }
    /// <summary>
    /// The first possible move of the player, with its act and position. The admin's inline acts
    /// (:declare-start-bid, :declare-dealer) are marked :label :auto; a bid is not.
    /// </summary>
    public override object invoke(object stateArg, object pos) {
        object isSeq = ((clojure.lang.IFn)SeqPredicateVarAlt.getRawRoot()).invoke(stateArg);
        // The map form is what possible-moves receives, and possible-moves reads :next-act
        // straight from its argument without converting a keyword-argument seq itself.
        object state = RT.booleanCast(isSeq) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVarAlt.getRawRoot()).invoke(stateArg)) : stateArg;
        // For bidding, the first move is the head of the order-by-strength result, which is sorted
        // with > on its keys; as nil takes one more than the largest bid, a surviving nil comes
        // first, so with candidates nil, 80, 85 the robot picks {:point nil}.
        object move = ((clojure.lang.IFn)FirstVarAlt.getRawRoot()).invoke(((clojure.lang.IFn)PossibleMovesVar.getRawRoot()).invoke(state, pos));
        // An empty move list, which possible-bids can return once every candidate is removed,
        // makes first yield nil, and robot-move then returns nil too.
        if (move == null) {
            return null;
        }
        object nextAct = NextActKeyAlt.invoke(state);
        // Matches the same two interned keywords that possible-moves dispatches on, so the act
        // written into the move names the branch that built it.
        if (nextAct == (object)DeclareStartBidKeyAlt || nextAct == (object)DeclareDealerKeyAlt) {
            // Merge lets the later map win: the empty start-bid move becomes just act, pos and
            // label, while the dealer declaration keeps dealer-pos, dealer-bid and bid-multiplier
            // with those three keys added.
            return ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke(move, RT.mapUniqueKeys(ActKey, nextAct, PosKey, pos, LabelKey, AutoKey));
        }
        // A bid move such as {:point 90} becomes {:point 90, :act :bid, :pos pos} and gets no
        // :label, so it is not marked :auto.
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(move, ActKey, BidKeyAlt, PosKey, pos);
    }
    public override bool HasArity(int arity) {
        return arity == 2 ? true : false;
    }
}
