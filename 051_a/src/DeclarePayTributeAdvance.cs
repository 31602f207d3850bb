/*
 * Advances a game state for a declare-pay-tribute action. It reads :players and :on-turn from the
 * state and :directs from the action, then calls verify-act. The players and directs go to
 * accept-tribute, and the result replaces :players. Each direct's :to-pos then owes a
 * :repay-tribute act, and the action is appended to the :on-turn history.
 */
using clojure.lang;

public class DeclarePayTributeAdvance : AFunction {
    
    internal static Keyword RepayTribute;
    
    internal static Keyword OnTurn;
    
    internal static Keyword Directs;
    
    internal static Keyword NextActs;
    
    internal static Keyword ToPos;
    
    internal static Keyword Players;
    
    internal static Var AcceptTribute;
    
    internal static Var MergeFn;
    
    internal static Var ZipmapFn;
    
    internal static Var SeqFn;
    
    internal static Var MapFn;
    
    internal static Var CountFn;
    
    internal static Var IsSeqFn;
    
    internal static Var ConjFn;
    
    internal static Var RepeatFn;
    
    internal static Var VerifyAct;
    
    /// <summary>
    /// Keywords and vars are resolved once per type here. Each invoke reads a var's root through
    /// getRawRoot at call time, so a later redefinition of that root is seen on the next call.
    /// </summary>
    static DeclarePayTributeAdvance() {
        RepayTribute = Keyword.intern(null, "repay-tribute");
        OnTurn = Keyword.intern(null, "on-turn");
        Directs = Keyword.intern(null, "directs");
        NextActs = Keyword.intern(null, "next-acts");
        ToPos = Keyword.intern(null, "to-pos");
        Players = Keyword.intern(null, "players");
        AcceptTribute = RT.var("nornerio.gd", "accept-tribute");
        MergeFn = RT.var("clojure.core", "merge");
        ZipmapFn = RT.var("clojure.core", "zipmap");
        SeqFn = RT.var("clojure.core", "seq");
        MapFn = RT.var("clojure.core", "map");
        CountFn = RT.var("clojure.core", "count");
        IsSeqFn = RT.var("clojure.core", "seq?");
        ConjFn = RT.var("clojure.core", "conj");
        RepeatFn = RT.var("clojure.core", "repeat");
        VerifyAct = RT.var("nornerio.gd", "verify-act");
    }
    
    public DeclarePayTributeAdvance() {
    }
    
    public override object invoke(object state, object action) {
        // A state given as a seq of alternating keys and values, e.g. (:players p :on-turn t),
        // becomes the hash map {:players p, :on-turn t} so the lookups below work. A map is used
        // as is.
        object stateMap = RT.booleanCast(((IFn)IsSeqFn.getRawRoot()).invoke(state)) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)state)) : state;
        object players = RT.get(stateMap, Players);
        object onTurn = RT.get(stateMap, OnTurn);
        object actionMap = RT.booleanCast(((IFn)IsSeqFn.getRawRoot()).invoke(action)) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)action)) : action;
        object directs = RT.get(actionMap, Directs);
        ((IFn)VerifyAct.getRawRoot()).invoke(stateMap, actionMap);
        object newPlayers = ((IFn)AcceptTribute.getRawRoot()).invoke(players, directs);
        // Pairs each direct's :to-pos with [:repay-tribute]. Two directs with :to-pos 1 and 3 give
        // {1 [:repay-tribute], 3 [:repay-tribute]}. Two directs with the same :to-pos collapse to
        // one key, and no directs give an empty map.
        object newNextActs = ((IFn)ZipmapFn.getRawRoot()).invoke(((IFn)MapFn.getRawRoot()).invoke(ToPos, directs), ((IFn)RepeatFn.getRawRoot()).invoke(RT.count(directs), RT.vector(new object[] { RepayTribute })));
        // Merge keeps every other state key, but :next-acts is replaced whole rather than combined
        // with its old value.
        return ((IFn)MergeFn.getRawRoot()).invoke(stateMap, RT.mapUniqueKeys(new object[] {
                    Players, newPlayers, OnTurn, ((IFn)ConjFn.getRawRoot()).invoke(onTurn, actionMap), NextActs, newNextActs}));
    }
    
    public override bool HasArity(int i) {
        if ((i != 2)) {
            return false;
        }
        return true;
    }
}
