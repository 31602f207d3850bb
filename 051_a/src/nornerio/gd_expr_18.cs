/*
 * Loading this class binds nornerio.gd/base-score to one function object and attaches metadata
 * holding the destructured arglist, a doc string and the source position. When called, the
 * function takes a state, turns it into a map first if it arrives as a seq, reads :players and
 * :rules, and passes the work on to nornerio.gd.core/base-score. The core vars are looked up once
 * in the static constructor but dereferenced with getRawRoot on every call, so a later rebinding
 * of their roots reaches the next call.
 */
using System;
using clojure.lang;
namespace nornerio {

/// <summary>
/// Loading this class binds base-score to a new BaseScoreFunction.
/// </summary>
[global::Clojure.LoadAttribute(IsDir=true, Source=@"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc")]
public static class gd_expr_18 {
    public static void eval() {
        Var v0;
        v0 = RT.var("nornerio.gd", "base-score");
        // The instance keeps no per-call fields, so this one object serves every call of the var.
        v0.bindRoot(new BaseScoreFunction());
        // setMeta replaces the var's metadata as a whole rather than merging into it.
        v0.setMeta(((APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"), PersistentList.create(new Object[]{((APersistentVector)RT.vector(new Object[]{((APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), ((APersistentVector)RT.vector(new Object[]{Symbol.intern((string)null, "players"), Symbol.intern((string)null, "rules")})), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "_state")))}))}), Keyword.intern((string)null, "doc"), "计算总的底分\n  state 的 [:players :add-base-scores] 路径下存的是 map 结构数据，k是加底分的次数序号（用于支持排序），v是某次加的底分数", Keyword.intern((string)null, "source-span"), ((APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 293, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 297, Keyword.intern((string)null, "end-column"), 56)), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 293, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc")));
    }

}

}

/// <summary>
/// Takes the game state and returns the total base score, taking :players and :rules from the
/// state.
/// </summary>
public class BaseScoreFunction : AFunction {
    internal static Keyword InitBaseScoreKey;
    internal static Keyword RulesKey;
    internal static Keyword PlayersKey;
    /// <summary>
    /// This is the core namespace's base-score, not the nornerio.gd var bound above, so the call
    /// below does not re-enter this function.
    /// </summary>
    internal static Var BaseScoreVar;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;
    static BaseScoreFunction() {
        InitBaseScoreKey = Keyword.intern((String) null, "init-base-score");
        RulesKey = Keyword.intern((String) null, "rules");
        PlayersKey = Keyword.intern((String) null, "players");
        BaseScoreVar = RT.var("nornerio.gd.core", "base-score");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public BaseScoreFunction() {
    }

    override public Object invoke(Object stateArg) {
        Object stateInput;
        stateInput = stateArg;
        Object isSeq;
        isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(stateInput);
        Object stateMap;
        // A seq such as (:players p :rules r) becomes a map. A map passes through unchanged, and
        // so does nil; with nil, players and rules both read as nil and core base-score receives
        // nil and 1.
        stateMap = (isSeq is bool ? (bool)isSeq : isSeq != null)?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)stateInput)):stateInput;
        Object state;
        state = stateMap;
        Object players;
        players = RT.get(stateMap, PlayersKey);
        Object rules;
        rules = RT.get(stateMap, RulesKey);
        // Hands the players and the initial base score to core base-score; when rules have no
        // :init-base-score, that starting value is 1.
        return ((IFn)BaseScoreVar.getRawRoot()).invoke(players, ((IFn)InitBaseScoreKey).invoke(rules, 1L));
    }

    /// <summary>
    /// Only one argument, the state, is accepted.
    /// </summary>
    public override bool HasArity(int arity) {
        if(arity != 1)
            return false;
        else
            return true;
    }
}
