/*
 * Binds the public possible-moves var and routes a move request by the state's :next-act: the
 * dealer declaration act goes to possible-declare-dealer, the start-bid act yields a single empty
 * move, and any other value goes to possible-bids. Each branch returns a sequence of moves, so a
 * caller such as robot-move can take the first element the same way whatever the act. A second
 * loader beside the registering one does nothing.
 */
using System;
using RT = clojure.lang.RT;
using Var = clojure.lang.Var;
using Keyword = clojure.lang.Keyword;
using IFn = clojure.lang.IFn;
namespace nornerio.eqw {
    public static class bidding_expr_58 {
        public static void eval() {
            // Unlike the metadata of possible-bids and possible-declare-dealer, the map attached
            // here carries no :private flag, so this var is the outward entry point of the three.
            Var v = RT.var("nornerio.eqw.bidding", "possible-moves"); v.setMeta((clojure.lang.IPersistentMap)PossibleMovesMeta.INSTANCE); v.bindRoot((object)new PossibleMoves());
        }
    }
    public static class bidding_expr_59 {
        /// <summary>
        /// Runs nothing; the body is empty.
        /// </summary>
        public static void eval() {
        }
    }
}
public static class PossibleMovesMeta {
    static public readonly clojure.lang.APersistentMap INSTANCE = (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)Keyword.intern((String)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {(clojure.lang.APersistentVector)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((String)null, "state"), (object)clojure.lang.Symbol.intern((String)null, "pos"))}), (object)Keyword.intern((String)null, "doc"), "返回 `pos` 位置下所有可能的叫分, 并按强度排序.\n   :declare-start-bid 行内行动时返回空 move。\n   :declare-dealer 行内行动时返回庄家声明信息。", (object)Keyword.intern((String)null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)Keyword.intern((String)null, "start-line"), (object)560, (object)Keyword.intern((String)null, "start-column"), (object)2, (object)Keyword.intern((String)null, "end-line"), (object)568, (object)Keyword.intern((String)null, "end-column"), (object)32), (object)Keyword.intern((String)null, "column"), (object)2, (object)Keyword.intern((String)null, "line"), (object)560, (object)Keyword.intern((String)null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc");
}
public class PossibleMoves : clojure.lang.AFunction {
    internal static Keyword DeclareStartBidKey;
    internal static Keyword NextActKey;
    internal static Keyword StartPosKey;
    internal static Keyword DeclareDealerKey;
    internal static Var PossibleDeclareDealerVar;
    internal static Var PossibleBidsVar;
    /// <summary>
    /// Vars are resolved once here, but invoke reads each var's root on every call, so a later
    /// rebinding of possible-bids or possible-declare-dealer changes what this dispatch calls.
    /// </summary>
    static PossibleMoves() {
        DeclareStartBidKey = Keyword.intern((String)null, "declare-start-bid");
        NextActKey = Keyword.intern((String)null, "next-act");
        StartPosKey = Keyword.intern((String)null, "start-pos");
        DeclareDealerKey = Keyword.intern((String)null, "declare-dealer");
        PossibleDeclareDealerVar = RT.var("nornerio.eqw.bidding", "possible-declare-dealer");
        PossibleBidsVar = RT.var("nornerio.eqw.bidding", "possible-bids");
    }
    public override object invoke(object state, object pos) {
        // State is used exactly as passed: no seq-to-map conversion happens here, although both
        // functions it calls perform one.
        object next_act = ((IFn)NextActKey).invoke(state);
        // Keywords are interned, so reference equality is enough to match the act.
        if (next_act == (object)DeclareDealerKey) {
            // Yields a one-element vector holding the dealer declaration, the same for every
            // position.
            return ((IFn)PossibleDeclareDealerVar.getRawRoot()).invoke(state, pos);
        }
        if (next_act == (object)DeclareStartBidKey) {
            // The only start-bid move is the empty move.
            return (clojure.lang.APersistentVector)RT.vector((object)clojure.lang.PersistentArrayMap.EMPTY);
        }
        // Any other act, including a missing one, falls through to ordinary bidding.
        return ((IFn)PossibleBidsVar.getRawRoot()).invoke(state, pos);
    }
    public override bool HasArity(int arity) {
        return arity == 2 ? true : false;
    }
}
