/*
 * Advances the state for a declare-repay-tribute action. After verify-act, the action's :directs
 * go through accept-tribute into :players, and the action is appended to :on-turn. Play then goes
 * back to one seat. first-finish-pos is applied to the rules' :progress :pre-finish-orders, and
 * that player's :from-pos is looked up. :next-acts becomes a single entry giving that position
 * [:play].
 */
using clojure.lang;
using System;

public class DeclareRepayTributeAdvance : AFunction {
    
    internal static Keyword PreFinishOrders;
    
    internal static Keyword OnTurn;
    
    internal static Keyword Rules;
    
    internal static Keyword Directs;
    
    internal static Keyword NextActs;
    
    internal static Keyword Players;
    
    internal static Keyword FromPos;
    
    internal static Keyword Play;
    
    internal static Keyword Progress;
    
    internal static Var AcceptTribute;
    
    internal static Var FirstFinishPos;
    
    internal static Var MergeFn;
    
    internal static Var SeqFn;
    
    internal static Var GetInFn;
    
    internal static Var IsSeqFn;
    
    internal static Var ConjFn;
    
    internal static Var VerifyAct;
    
    /// <summary>
    /// Keywords and vars are interned once per type. invoke dereferences each var root on every
    /// call, so the current root is the one used.
    /// </summary>
    static DeclareRepayTributeAdvance() {
        PreFinishOrders = Keyword.intern(null, "pre-finish-orders");
        OnTurn = Keyword.intern(null, "on-turn");
        Rules = Keyword.intern(null, "rules");
        Directs = Keyword.intern(null, "directs");
        NextActs = Keyword.intern(null, "next-acts");
        Players = Keyword.intern(null, "players");
        FromPos = Keyword.intern(null, "from-pos");
        Play = Keyword.intern(null, "play");
        Progress = Keyword.intern(null, "progress");
        AcceptTribute = RT.var("nornerio.gd", "accept-tribute");
        FirstFinishPos = RT.var("nornerio.gd.core", "first-finish-pos");
        MergeFn = RT.var("clojure.core", "merge");
        SeqFn = RT.var("clojure.core", "seq");
        GetInFn = RT.var("clojure.core", "get-in");
        IsSeqFn = RT.var("clojure.core", "seq?");
        ConjFn = RT.var("clojure.core", "conj");
        VerifyAct = RT.var("nornerio.gd", "verify-act");
    }
    
    public DeclareRepayTributeAdvance() {
    }
    
    public override object invoke(object state, object action) {
        // A seq of key/value pairs is converted to a hash map before lookup, as Clojure map
        // destructuring does. State and action both go through this step.
        object stateMap = RT.booleanCast(((IFn)IsSeqFn.getRawRoot()).invoke(state)) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)state)) : state;
        object rules = RT.get(stateMap, Rules);
        object players = RT.get(stateMap, Players);
        object onTurn = RT.get(stateMap, OnTurn);
        object actionMap = RT.booleanCast(((IFn)IsSeqFn.getRawRoot()).invoke(action)) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)action)) : action;
        object directs = RT.get(actionMap, Directs);
        ((IFn)VerifyAct.getRawRoot()).invoke(stateMap, actionMap);
        object newPlayers = ((IFn)AcceptTribute.getRawRoot()).invoke(players, directs);
        object firstFinishPos = ((IFn)FirstFinishPos.getRawRoot()).invoke(((IFn)GetInFn.getRawRoot()).invoke(rules, RT.vector(new object[] {
                        Progress, PreFinishOrders})));
        // Looks up :from-pos in the players held before accept-tribute, using the first-finish-pos
        // result as key or index. If either step yields nil, get-in returns nil, and that nil
        // becomes the :next-acts key.
        object fromPos = ((IFn)GetInFn.getRawRoot()).invoke(players, RT.vector(new object[] {
                    firstFinishPos, FromPos}));
        // Replaces :next-acts wholesale, so any acts still pending from the tribute phase are
        // dropped. With fromPos 2, for example, the new value is {2 [:play]}.
        return ((IFn)MergeFn.getRawRoot()).invoke(stateMap, RT.mapUniqueKeys(new object[] {
                    Players, newPlayers, OnTurn, ((IFn)ConjFn.getRawRoot()).invoke(onTurn, actionMap), NextActs, RT.mapUniqueKeys(new object[] {
                            fromPos, RT.vector(new object[] {
                                    Play})})}));
    }
    
    public override bool HasArity(int i) {
        if ((i != 2)) {
            return false;
        }
        return true;
    }
}
