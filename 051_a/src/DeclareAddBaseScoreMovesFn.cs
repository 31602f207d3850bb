/*
 * Builds the single automatic move in which the administrator position declares an added base
 * score after the turn's last play. The state is turned into a map, and the last play is read from
 * its on-turn record. A declaration map is then merged over that last play; it carries the target
 * position, the card count, the add-base-score verdict, the current base score and the acts
 * allowed next. The keywords and vars in the static fields are looked up once in the static
 * constructor and shared by every call.
 */
using System;
using clojure.lang;

public class DeclareAddBaseScoreMovesFn : RestFn
{
    internal static Keyword AddBaseScoreKeyword;
    internal static Keyword OnTurnKeyword;
    internal static Keyword TargetPosKeyword;
    internal static Keyword DeclareAddBaseScoreKeyword;
    internal static Keyword AdminPosKeyword;
    internal static Keyword PosKeyword;
    internal static Keyword ActKeyword;
    internal static Keyword RulesKeyword;
    internal static Keyword CompatibleEffectsKeyword;
    internal static Keyword CardsCountKeyword;
    internal static Keyword NextActsKeyword;
    internal static Keyword LabelKeyword;
    internal static Keyword CardsKeyword;
    internal static Keyword AutoKeyword;
    internal static Keyword BaseScoreKeyword;
    /// <summary>
    /// Vars are resolved by namespace and name. Each call fetches the var's current root function,
    /// so rebinding a root takes effect without building a new instance.
    /// </summary>
    internal static Var MergeVar;
    internal static Var LastVar;
    internal static Var NextActsAfterDeclareVar;
    internal static Var BaseScoreVar;
    internal static Var SeqVar;
    internal static Var CountVar;
    internal static Var CanAddBaseScoreVar;
    internal static Var IsSeqVar;
    internal static Var TurnLastPlayVar;
    static DeclareAddBaseScoreMovesFn()
    {
        AddBaseScoreKeyword = Keyword.intern((String)null, "add-base-score");
        OnTurnKeyword = Keyword.intern((String)null, "on-turn");
        TargetPosKeyword = Keyword.intern((String)null, "target-pos");
        DeclareAddBaseScoreKeyword = Keyword.intern((String)null, "declare-add-base-score");
        AdminPosKeyword = Keyword.intern((String)null, "admin-pos");
        PosKeyword = Keyword.intern((String)null, "pos");
        ActKeyword = Keyword.intern((String)null, "act");
        RulesKeyword = Keyword.intern((String)null, "rules");
        CompatibleEffectsKeyword = Keyword.intern((String)null, "compatible-effects");
        CardsCountKeyword = Keyword.intern((String)null, "cards-count");
        NextActsKeyword = Keyword.intern((String)null, "next-acts");
        LabelKeyword = Keyword.intern((String)null, "label");
        CardsKeyword = Keyword.intern((String)null, "cards");
        AutoKeyword = Keyword.intern((String)null, "auto");
        BaseScoreKeyword = Keyword.intern((String)null, "base-score");
        MergeVar = RT.var("clojure.core", "merge");
        LastVar = RT.var("clojure.core", "last");
        NextActsAfterDeclareVar = RT.var("nornerio.gd", "next-acts-after-declare-add-base-score");
        BaseScoreVar = RT.var("nornerio.gd", "base-score");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        CanAddBaseScoreVar = RT.var("nornerio.gd", "can-add-base-score");
        IsSeqVar = RT.var("clojure.core", "seq?");
        TurnLastPlayVar = RT.var("nornerio.gd.core", "turn-last-play");
    }

    public DeclareAddBaseScoreMovesFn()
    {
    }

    /// <summary>
    /// Takes the state, the caller's position and act, plus any further arguments as the options
    /// seq. The result is a one-element vector holding the move.
    /// </summary>
    public APersistentVector invokeTyped(Object state, Object pos, Object act, ISeq options)
    {
        // A state passed as a seq of alternating keys and values is built into a hash map so the
        // keyword lookups below work; a map is used as is. The truthiness test treats only false
        // and null as false.
        object isStateSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(state);
        object game = (isStateSeq is bool ? (bool)isStateSeq : isStateSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)state))
            : state;
        object rules = RT.get(game, RulesKeyword);
        object onTurn = RT.get(game, OnTurnKeyword);

        object lastPlay = ((IFn)TurnLastPlayVar.getRawRoot()).invoke(onTurn);
        object isLastPlaySeq = ((IFn)IsSeqVar.getRawRoot()).invoke(lastPlay);
        object lastPlayMap = (isLastPlaySeq is bool ? (bool)isLastPlaySeq : isLastPlaySeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)lastPlay))
            : lastPlay;
        object targetPos = RT.get(lastPlayMap, PosKeyword);
        object cards = RT.get(lastPlayMap, CardsKeyword);

        // The verdict comes from can-add-base-score applied to the rules and to the final entry of
        // on-turn, not to the last play map read above.
        object canAddBaseScore = ((IFn)CanAddBaseScoreVar.getRawRoot()).invoke(rules, ((IFn)LastVar.getRawRoot()).invoke(onTurn));
        // Unlike getRawRoot used elsewhere, deref honours a thread-local binding of this var. An
        // empty map is passed as the second argument.
        object nextActs = ((IFn)NextActsAfterDeclareVar.deref()).invoke(game, PersistentArrayMap.EMPTY);
        object compatibleEffects = RT.mapUniqueKeys(NextActsKeyword, nextActs);

        // pos is the rules' admin position, read by calling the keyword on the rules map.
        // cards-count is 0 when the last play has no cards and 4 when it holds four.
        object declareAct = RT.mapUniqueKeys(
            PosKeyword, ((IFn)AdminPosKeyword).invoke(rules),
            ActKeyword, DeclareAddBaseScoreKeyword,
            LabelKeyword, AutoKeyword,
            TargetPosKeyword, targetPos,
            CardsCountKeyword, RT.count(cards),
            AddBaseScoreKeyword, canAddBaseScore,
            BaseScoreKeyword, ((IFn)BaseScoreVar.getRawRoot()).invoke(game),
            CompatibleEffectsKeyword, compatibleEffects);

        // Later maps win in merge, so pos and act from the declaration replace those of the last
        // play, while its other keys, such as cards, are kept. With no last play, the result is
        // the declaration alone.
        object move = ((IFn)MergeVar.getRawRoot()).invoke(lastPlayMap, declareAct);
        return (APersistentVector)RT.vector(move);
    }

    public override Object doInvoke(Object state, Object pos, Object act, Object options)
    {
        return invokeTyped(state, pos, act, (ISeq)options);
    }

    /// <summary>
    /// Any count of three or more arguments is accepted, matching three required parameters plus a
    /// rest seq.
    /// </summary>
    public override bool HasArity(int arity)
    {
        {
            switch (arity)
            {
                case 3:
                {
                    return true;
                }

                default:
                {
                    return arity >= 4;
                }
            }
        }
    }

    public override int getRequiredArity()
    {
        return 3;
    }
}
