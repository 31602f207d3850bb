/*
 * Chooses and runs the move generator for a play act. It normalises the state and reads the robot
 * and match flags from the extra arguments. It rebuilds the table combination from the most recent
 * on-turn entry that played cards. The game map, position and that combination then go to the
 * robot, matching or enumerating generator. Generators are fetched from their vars on every call,
 * so rebinding a var's root changes which code runs.
 */
using System;
using clojure.lang;

public class PlayAvailableMovesFn : RestFn
{
    internal static Keyword OnTurnKeyword;
    internal static Keyword ReplaceKeyword;
    internal static Keyword ActKeyword;
    internal static Keyword RulesKeyword;
    internal static Keyword CombiTypeKeyword;
    internal static Keyword CardsKeyword;
    internal static Keyword PlayKeyword;

    internal static Var NthVar;
    internal static Var CombiPlayMovesVar;
    internal static Var FirstVar;
    internal static Var MatchPlayMovesVar;
    internal static Var NotEmptyVar;
    internal static Var LastVar;
    internal static Var CardsToCombisVar;
    internal static Var RobotPlayMovesVar;
    internal static Var SeqVar;
    internal static Var FilterVar;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;
    static PlayAvailableMovesFn()
    {
        OnTurnKeyword = Keyword.intern((String)null, "on-turn");
        ReplaceKeyword = Keyword.intern((String)null, "replace");
        ActKeyword = Keyword.intern((String)null, "act");
        RulesKeyword = Keyword.intern((String)null, "rules");
        CombiTypeKeyword = Keyword.intern((String)null, "combi-type");
        CardsKeyword = Keyword.intern((String)null, "cards");
        PlayKeyword = Keyword.intern((String)null, "play");
        NthVar = RT.var("clojure.core", "nth");
        CombiPlayMovesVar = RT.var("nornerio.gd", "combi-play-moves");
        FirstVar = RT.var("clojure.core", "first");
        MatchPlayMovesVar = RT.var("nornerio.gd", "match-play-moves");
        NotEmptyVar = RT.var("clojure.core", "not-empty");
        LastVar = RT.var("clojure.core", "last");
        CardsToCombisVar = RT.var("nornerio.gd.combination", "cards->combis");
        RobotPlayMovesVar = RT.var("nornerio.gd.robot", "robot-play-moves");
        SeqVar = RT.var("clojure.core", "seq");
        FilterVar = RT.var("clojure.core", "filter");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public PlayAvailableMovesFn()
    {
    }

    /// <summary>
    /// options holds optional flags in order: robot first, match second.
    /// </summary>
    public Object invokeTyped(Object state, Object pos, Object act, ISeq options)
    {
        object isStateSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(state);
        object game = (isStateSeq is bool ? (bool)isStateSeq : isStateSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)state))
            : state;
        object rules = RT.get(game, RulesKeyword);
        object onTurn = RT.get(game, OnTurnKeyword);
        // nth with a null default gives null for a missing option, so a call with no extra
        // arguments takes the enumerating generator.
        object robot = ((IFn)NthVar.getRawRoot()).invoke(options, 0L, null);
        object match = ((IFn)NthVar.getRawRoot()).invoke(options, 1L, null);

        // Only entries whose act is play with non-empty cards count. When none exists, last of the
        // filtered seq is null, and then cards, replace and combi-type are all null.
        object lastPlay = ((IFn)LastVar.getRawRoot()).invoke(((IFn)FilterVar.getRawRoot()).invoke(new PlayCardsSelector(), onTurn));
        object isLastPlaySeq = ((IFn)IsSeqVar.getRawRoot()).invoke(lastPlay);
        object lastPlayMap = (isLastPlaySeq is bool ? (bool)isLastPlaySeq : isLastPlaySeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)lastPlay))
            : lastPlay;
        object cards = RT.get(lastPlayMap, CardsKeyword);
        object replace = RT.get(lastPlayMap, ReplaceKeyword);
        object combiType = RT.get(lastPlayMap, CombiTypeKeyword);

        // The cards are parsed again, limited to the recorded combination type, with the recorded
        // replacement passed along. The first result is taken as the table combination.
        object combis = ((IFn)CardsToCombisVar.getRawRoot()).invoke(rules, cards, RT.vector(combiType), replace);
        object onTableCombi = ((IFn)FirstVar.getRawRoot()).invoke(combis);

        object movesFn;

        // The robot flag takes precedence, so a truthy robot means match is never read. For
        // example, options (false true) pick match-play-moves, (true false) pick robot-play-moves,
        // and no options pick combi-play-moves.
        if (!(robot is bool ? (bool)robot : robot != null))
        {
            movesFn = (match is bool ? (bool)match : match != null)
                ? MatchPlayMovesVar.getRawRoot()
                : CombiPlayMovesVar.getRawRoot();
        }
        else
        {
            movesFn = RobotPlayMovesVar.getRawRoot();
        }

        // The normalised game map, not the raw state, is passed on.
        return ((IFn)movesFn).invoke(game, pos, onTableCombi);
    }

    public override Object doInvoke(Object state, Object pos, Object act, Object options)
    {
        return invokeTyped(state, pos, act, (ISeq)options);
    }

    /// <summary>
    /// Accepts three or more arguments, extras arriving as the options seq.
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
