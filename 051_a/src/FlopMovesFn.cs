/*
 * Method for the :flop dispatch value of act-available-moves: it returns a one-element vector with
 * the flop move for the given seat. The move has :pos, :act :flop, :label :auto and the rules'
 * flop-cards. When flop-card-decide-level? is truthy, it also carries :use-to :decide-level and
 * :compatible-effects, whose :next-acts maps the rules' admin-pos seat to [:declare-level]. Rest
 * arguments are ignored.
 */
using Magic;
using clojure.lang;


public class FlopMovesFn : RestFn
{
    static Keyword FlopCardsKey;

    static Keyword DeclareLevelKey;

    static Keyword UseToKey;

    static Keyword AdminPosKey;

    static Keyword PosKey;

    static Keyword ActKey;

    static Keyword RulesKey;

    static Keyword CompatibleEffectsKey;

    static Keyword NextActsKey;

    static Keyword LabelKey;

    static Keyword FlopCardDecideLevelKey;

    static Keyword FlopKey;

    static Keyword AutoKey;

    static Keyword DecideLevelKey;

    static Var MergeVar;

    static Var SeqVar;

    static Var IsSeqVar;

    static FlopMovesFn()
    {
        FlopCardsKey = Keyword.intern(null, "flop-cards");
        DeclareLevelKey = Keyword.intern(null, "declare-level");
        UseToKey = Keyword.intern(null, "use-to");
        AdminPosKey = Keyword.intern(null, "admin-pos");
        PosKey = Keyword.intern(null, "pos");
        ActKey = Keyword.intern(null, "act");
        RulesKey = Keyword.intern(null, "rules");
        CompatibleEffectsKey = Keyword.intern(null, "compatible-effects");
        NextActsKey = Keyword.intern(null, "next-acts");
        LabelKey = Keyword.intern(null, "label");
        FlopCardDecideLevelKey = Keyword.intern(null, "flop-card-decide-level?");
        FlopKey = Keyword.intern(null, "flop");
        AutoKey = Keyword.intern(null, "auto");
        DecideLevelKey = Keyword.intern(null, "decide-level");
        MergeVar = RT.var("clojure.core", "merge");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public FlopMovesFn()
    {
    }

    public APersistentVector invokeTyped(object state, object pos, object i, ISeq ds)
    {
        var rules = ((IFn)RulesKey).invoke(state);
        var ddt = ((IFn)IsSeqVar.getRawRoot()).invoke(rules);
        // This is the same seq-to-map step as destructuring: alternating keys and values become a
        // hash map, and anything else is read directly with RT.get.
        var ddw = (ddt is bool ? (bool)ddt : ddt != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)rules)) : rules;
        var flop_cards = RT.get(ddw, FlopCardsKey);
        var flop_card___decide_level = RT.get(ddw, FlopCardDecideLevelKey);
        var admin_pos = RT.get(ddw, AdminPosKey);
        // Example: admin-pos 0 with the flag set gives :compatible-effects {:next-acts {0
        // [:declare-level]}}; with the flag false or nil, merge receives nil and adds nothing.
        object[] act = new object[1] { ((IFn)MergeVar.getRawRoot()).invoke(RT.mapUniqueKeys(PosKey, pos, ActKey, FlopKey, FlopCardsKey, flop_cards, LabelKey, AutoKey), (flop_card___decide_level is bool ? (bool)flop_card___decide_level : flop_card___decide_level != null) ? RT.mapUniqueKeys(UseToKey, DecideLevelKey, CompatibleEffectsKey, RT.mapUniqueKeys(NextActsKey, RT.mapUniqueKeys(admin_pos, RT.vector(DeclareLevelKey)))) : null) };
        return (APersistentVector)RT.vector(act);
    }

    public override object doInvoke(object state, object pos, object i, object ds)
    {
        return invokeTyped(state, pos, i, (ISeq)ds);
    }

    /// <summary>
    /// Three or more arguments are accepted; the fourth and later ones are packed into the rest
    /// seq, which is never read.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i < 3)
        {
            return false;
        }
        return true;
    }

    public override int getRequiredArity()
    {
        return 3;
    }
}
