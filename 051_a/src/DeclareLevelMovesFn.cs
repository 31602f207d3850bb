/*
 * Method for the :declare-level dispatch value of act-available-moves: for a game state and a seat
 * it returns a one-element vector holding the declare-level move. That move always carries :pos,
 * :act :declare-level, :label :auto, and the level-card-num, curr-camp and camps-level copied from
 * the state's rules. When the rules' flop-card-decide-level? is truthy, it also gets
 * :decide-level-card, which is the first of the rules' flop-cards. Any extra arguments are
 * accepted but ignored.
 */
using Magic;
using clojure.lang;


public class DeclareLevelMovesFn : RestFn
{
    static Keyword FlopCardsKey;

    static Keyword DeclareLevelKey;

    static Keyword CampsLevelKey;

    static Keyword PosKey;

    static Keyword ActKey;

    static Keyword RulesKey;

    static Keyword CurrCampKey;

    static Keyword LabelKey;

    static Keyword DecideLevelCardKey;

    static Keyword FlopCardDecideLevelKey;

    static Keyword AutoKey;

    static Keyword LevelCardNumKey;

    static Var FirstVar;

    static Var MergeVar;

    static Var SeqVar;

    static Var IsSeqVar;

    static DeclareLevelMovesFn()
    {
        FlopCardsKey = Keyword.intern(null, "flop-cards");
        DeclareLevelKey = Keyword.intern(null, "declare-level");
        CampsLevelKey = Keyword.intern(null, "camps-level");
        PosKey = Keyword.intern(null, "pos");
        ActKey = Keyword.intern(null, "act");
        RulesKey = Keyword.intern(null, "rules");
        CurrCampKey = Keyword.intern(null, "curr-camp");
        LabelKey = Keyword.intern(null, "label");
        DecideLevelCardKey = Keyword.intern(null, "decide-level-card");
        FlopCardDecideLevelKey = Keyword.intern(null, "flop-card-decide-level?");
        AutoKey = Keyword.intern(null, "auto");
        LevelCardNumKey = Keyword.intern(null, "level-card-num");
        FirstVar = RT.var("clojure.core", "first");
        MergeVar = RT.var("clojure.core", "merge");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public DeclareLevelMovesFn()
    {
    }

    public APersistentVector invokeTyped(object state, object pos, object i, ISeq ds)
    {
        var rules = ((IFn)RulesKey).invoke(state);
        var ddx = ((IFn)IsSeqVar.getRawRoot()).invoke(rules);
        // If :rules is a seq of alternating keys and values, it becomes a hash map, as map
        // destructuring does; otherwise the value is read as it is, and a nil rules makes every
        // lookup below nil.
        var dea = (ddx is bool ? (bool)ddx : ddx != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)rules)) : rules;
        var level_card_num = RT.get(dea, LevelCardNumKey);
        var flop_cards = RT.get(dea, FlopCardsKey);
        var curr_camp = RT.get(dea, CurrCampKey);
        var camps_level = RT.get(dea, CampsLevelKey);
        var flop_card___decide_level = RT.get(dea, FlopCardDecideLevelKey);
        // merge skips a nil second map, so without the flag the move has no :decide-level-card
        // key; e.g. flop-cards [c1 c2] with the flag true adds :decide-level-card c1.
        object[] act = new object[1] { ((IFn)MergeVar.getRawRoot()).invoke(RT.mapUniqueKeys(PosKey, pos, ActKey, DeclareLevelKey, LevelCardNumKey, level_card_num, CurrCampKey, curr_camp, CampsLevelKey, camps_level, LabelKey, AutoKey), (flop_card___decide_level is bool ? (bool)flop_card___decide_level : flop_card___decide_level != null) ? RT.mapUniqueKeys(DecideLevelCardKey, ((IFn)FirstVar.getRawRoot()).invoke(flop_cards)) : null) };
        return (APersistentVector)RT.vector(act);
    }

    public override object doInvoke(object state, object pos, object i, object ds)
    {
        return invokeTyped(state, pos, i, (ISeq)ds);
    }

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
