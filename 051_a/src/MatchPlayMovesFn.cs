/*
 * Lists the play moves a position can make from its hand. When the turn already has a play, it
 * searches the hand for combinations of the table combination's type, passes, bombs, king bombs
 * and straight flushes. It then keeps the passes and the combinations that beat the table.
 * Otherwise it searches each legal combination type except pass. Each found combination is merged
 * with the position and a play act by a MergePlayActFn, giving a lazy seq of moves.
 */
using System;
using clojure.lang;

public class MatchPlayMovesFn : AFunction
{
    internal static Keyword OnTurnKeyword;
    internal static Keyword PosKeyword;
    internal static Keyword TypeKeyword;
    internal static Keyword KingBombKeyword;
    internal static Keyword ActKeyword;
    internal static Keyword RulesKeyword;
    internal static Keyword StraightFlushKeyword;
    internal static Keyword CombiTypeKeyword;
    internal static Keyword CardsKeyword;
    internal static Keyword PlayersKeyword;
    internal static Keyword LegalCombiTypesKeyword;
    internal static Keyword PassKeyword;
    internal static Keyword PlayKeyword;
    internal static Keyword LevelCardNumKeyword;
    internal static Keyword BombKeyword;
    internal static Var FindCombiMatchesVar;
    internal static Var NthVar;
    internal static Var MergeVar;
    internal static Var TurnFirstPlayVar;
    internal static Var MatchHigherVar;
    internal static Var SeqVar;
    internal static Var MapVar;
    internal static Var FilterVar;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;
    internal static Var NotEqualsVar;
    static MatchPlayMovesFn()
    {
        OnTurnKeyword = Keyword.intern((String)null, "on-turn");
        PosKeyword = Keyword.intern((String)null, "pos");
        TypeKeyword = Keyword.intern((String)null, "type");
        KingBombKeyword = Keyword.intern((String)null, "king-bomb");
        ActKeyword = Keyword.intern((String)null, "act");
        RulesKeyword = Keyword.intern((String)null, "rules");
        StraightFlushKeyword = Keyword.intern((String)null, "straight-flush");
        CombiTypeKeyword = Keyword.intern((String)null, "combi-type");
        CardsKeyword = Keyword.intern((String)null, "cards");
        PlayersKeyword = Keyword.intern((String)null, "players");
        LegalCombiTypesKeyword = Keyword.intern((String)null, "legal-combi-types");
        PassKeyword = Keyword.intern((String)null, "pass");
        PlayKeyword = Keyword.intern((String)null, "play");
        LevelCardNumKeyword = Keyword.intern((String)null, "level-card-num");
        BombKeyword = Keyword.intern((String)null, "bomb");
        FindCombiMatchesVar = RT.var("nornerio.gd.combination", "find-combi-matches");
        NthVar = RT.var("clojure.core", "nth");
        MergeVar = RT.var("clojure.core", "merge");
        TurnFirstPlayVar = RT.var("nornerio.gd.core", "turn-first-play?");
        MatchHigherVar = RT.var("nornerio.gd.combination", "match-higher?");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        FilterVar = RT.var("clojure.core", "filter");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
        NotEqualsVar = RT.var("clojure.core", "not=");
    }

    public MatchPlayMovesFn()
    {
    }

    /// <summary>
    /// The state is normalised to a map, pos indexes the players vector, and onTableCombi is the
    /// combination on the table. Its type key is read only on the follow-up branch.
    /// </summary>
    public override Object invoke(Object state, Object pos, Object onTableCombi)
    {
        object isStateSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(state);
        object game = (isStateSeq is bool ? (bool)isStateSeq : isStateSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)state))
            : state;
        object rules = RT.get(game, RulesKeyword);
        object players = RT.get(game, PlayersKeyword);
        object onTurn = RT.get(game, OnTurnKeyword);
        // nth with a null default makes an out-of-range pos give a null player, and so null cards,
        // instead of throwing.
        object cards = ((IFn)CardsKeyword).invoke(((IFn)NthVar.getRawRoot()).invoke(players, pos, null));

        // The rules may also arrive as a key-value seq and are normalised like the state before
        // their keys are read.
        object isRulesSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(rules);
        object rulesMap = (isRulesSeq is bool ? (bool)isRulesSeq : isRulesSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)rules))
            : rules;
        object legalCombiTypes = RT.get(rulesMap, LegalCombiTypesKeyword);
        object levelCardNum = RT.get(rulesMap, LevelCardNumKeyword);

        var map = (IFn)MapVar.getRawRoot();
        // The mapping function carries pos in a field, which must be set before map realises any
        // element.
        var mergePlayAct = new MergePlayActFn();
        mergePlayAct.pos = pos;

        // A truthy answer from turn-first-play? selects the open-lead branch; any other value
        // means a table combination must be answered.
        object isFirstPlay = ((IFn)TurnFirstPlayVar.getRawRoot()).invoke(players, onTurn);
        object combis;

        if (!(isFirstPlay is bool ? (bool)isFirstPlay : isFirstPlay != null))
        {
            var filter = (IFn)FilterVar.getRawRoot();
            var passOrMatchHigher = new PassOrMatchHigherPredicate();
            passOrMatchHigher.CurrentCombi = onTableCombi;
            passOrMatchHigher.LevelCardNum = levelCardNum;
            // For example, with a pair on the table the search types are the pair type, pass,
            // bomb, king bomb and straight flush, so other ordinary types are not searched.
            object matchTypes = RT.vector(((IFn)TypeKeyword).invoke(onTableCombi), PassKeyword, BombKeyword, KingBombKeyword, StraightFlushKeyword);
            object matches = ((IFn)FindCombiMatchesVar.getRawRoot()).invoke(rules, cards, matchTypes);
            // Filtering is lazy, and the predicate reads its two fields only when elements are
            // realised; that is why both fields are set before this call.
            combis = filter.invoke(passOrMatchHigher, matches);
        }
        else
        {
            // Pass is dropped from the legal types, so it is not among the types searched on an
            // opening play.
            object playableTypes = ((IFn)FilterVar.getRawRoot()).invoke(new NotPassPredicate(), legalCombiTypes);
            combis = ((IFn)FindCombiMatchesVar.getRawRoot()).invoke(rules, cards, playableTypes);
        }

        return map.invoke(mergePlayAct, combis);
    }

    /// <summary>
    /// Only the three-argument call is supported.
    /// </summary>
    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 3:
                return true;
            default:
                return false;
        }
    }
}
