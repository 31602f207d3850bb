/*
 * Builds the single automatic move in which the administrator position declares a take-over. The
 * finishing position is the pos of the turn's last play. The position that takes the turn is that
 * finisher's partner, computed by partner-pos from the number of players. Static keywords and vars
 * are resolved once and shared by all calls.
 */
using System;
using clojure.lang;

public class DeclareTakeOverMovesFn : RestFn
{
    internal static Keyword DeclareTakeOverKeyword;
    internal static Keyword OnTurnKeyword;
    internal static Keyword AdminPosKeyword;
    internal static Keyword PosKeyword;
    internal static Keyword ActKeyword;
    internal static Keyword RulesKeyword;
    internal static Keyword LabelKeyword;
    internal static Keyword FinishPosKeyword;
    internal static Keyword PlayersKeyword;
    internal static Keyword AutoKeyword;
    internal static Keyword TurnPosKeyword;
    internal static Var PartnerPosVar;
    internal static Var SeqVar;
    internal static Var CountVar;
    internal static Var IsSeqVar;
    internal static Var TurnLastPlayVar;
    static DeclareTakeOverMovesFn()
    {
        DeclareTakeOverKeyword = Keyword.intern((String)null, "declare-take-over");
        OnTurnKeyword = Keyword.intern((String)null, "on-turn");
        AdminPosKeyword = Keyword.intern((String)null, "admin-pos");
        PosKeyword = Keyword.intern((String)null, "pos");
        ActKeyword = Keyword.intern((String)null, "act");
        RulesKeyword = Keyword.intern((String)null, "rules");
        LabelKeyword = Keyword.intern((String)null, "label");
        FinishPosKeyword = Keyword.intern((String)null, "finish-pos");
        PlayersKeyword = Keyword.intern((String)null, "players");
        AutoKeyword = Keyword.intern((String)null, "auto");
        TurnPosKeyword = Keyword.intern((String)null, "turn-pos");
        PartnerPosVar = RT.var("nornerio.gd.core", "partner-pos");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        IsSeqVar = RT.var("clojure.core", "seq?");
        TurnLastPlayVar = RT.var("nornerio.gd.core", "turn-last-play");
    }

    public DeclareTakeOverMovesFn()
    {
    }

    /// <summary>
    /// Returns a one-element vector. The state is normalised to a map the same way as in the other
    /// move builders.
    /// </summary>
    public APersistentVector invokeTyped(Object state, Object pos, Object act, ISeq options)
    {
        object isStateSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(state);
        object game = (isStateSeq is bool ? (bool)isStateSeq : isStateSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)state))
            : state;
        object rules = RT.get(game, RulesKeyword);
        object players = RT.get(game, PlayersKeyword);
        object onTurn = RT.get(game, OnTurnKeyword);

        // If the turn has no last play, looking up pos on null gives null as the finish position.
        object finishPos = ((IFn)PosKeyword).invoke(((IFn)TurnLastPlayVar.getRawRoot()).invoke(onTurn));
        // Only the player count goes to partner-pos, not the players themselves, so the result
        // depends on table size and the finisher's seat alone.
        object turnPos = ((IFn)PartnerPosVar.getRawRoot()).invoke(RT.count(players), finishPos);

        // Unlike the add-base-score declaration, this move is built fresh rather than merged over
        // the last play, so it carries only these five keys.
        object move = RT.mapUniqueKeys(
            PosKeyword, ((IFn)AdminPosKeyword).invoke(rules),
            ActKeyword, DeclareTakeOverKeyword,
            LabelKeyword, AutoKeyword,
            FinishPosKeyword, finishPos,
            TurnPosKeyword, turnPos);
        return (APersistentVector)RT.vector(move);
    }

    public override Object doInvoke(Object state, Object pos, Object act, Object options)
    {
        return invokeTyped(state, pos, act, (ISeq)options);
    }

    /// <summary>
    /// Three or more arguments are accepted; extras arrive as the options seq.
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
