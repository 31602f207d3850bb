/*
 * Computes the play moves of the seat at pos. The state may arrive as a seq of alternating keys
 * and values, so it is turned into a hash map first. Leading a turn, find-combis gets every legal
 * type except pass. Following, it gets the table's type, pass and the three bomb kinds, and only
 * passes and combinations that are -higher? than the table's are kept. The result is a lazy map of
 * MergePlayActFn over the combination types.
 */
using System;
using clojure.lang;

/// <summary>
/// combi-play-moves: the play moves of the seat at pos from its hand's enumerated combinations.
/// Leading a turn, every legal type but pass; following, pass or a combination of the table's type
/// or a bomb type that beats the combination on the table.
/// </summary>
public class PlayCombinationMoves : AFunction
{
    internal static Keyword RulesKeyword = Keyword.intern((string)null, "rules");
    internal static Keyword PlayersKeyword = Keyword.intern((string)null, "players");
    internal static Keyword OnTurnKeyword = Keyword.intern((string)null, "on-turn");
    internal static Keyword CardsKeyword = Keyword.intern((string)null, "cards");
    internal static Keyword LegalCombiTypesKeyword = Keyword.intern((string)null, "legal-combi-types");
    internal static Keyword PassKeyword = Keyword.intern((string)null, "pass");
    internal static Keyword BombKeyword = Keyword.intern((string)null, "bomb");
    internal static Keyword KingBombKeyword = Keyword.intern((string)null, "king-bomb");
    internal static Keyword StraightFlushKeyword = Keyword.intern((string)null, "straight-flush");
    internal static Var NthVar = RT.var("clojure.core", "nth");
    internal static Var MapVar = RT.var("clojure.core", "map");
    internal static Var FilterVar = RT.var("clojure.core", "filter");
    internal static Var TurnFirstPlayVar = RT.var("nornerio.gd.core", "turn-first-play?");
    internal static Var FindCombisVar = RT.var("nornerio.gd.combination", "find-combis");
    internal static Var TypeVar = RT.var("nornerio.gd.combination", "-type");
    internal static Var HigherVar = RT.var("nornerio.gd.combination", "-higher?");
    internal static Var CombisToCombiTypesVar = RT.var("nornerio.gd.combination", "combis->combi-types");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    internal static Var IsSeqVar = RT.var("clojure.core", "seq?");

    public PlayCombinationMoves()
    {
    }

    public override Object invoke(Object state, Object pos, Object onTableCombi)
    {
        object isStateSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(state);
        // A seq state such as (:rules r :players p) becomes {:rules r :players p}; a map state is
        // used as it is. A bool is tested by value and anything else by being non-null, which
        // matches Clojure truthiness.
        object game = (isStateSeq is bool ? (bool)isStateSeq : isStateSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)state))
            : state;
        object rules = RT.get(game, RulesKeyword);
        object players = RT.get(game, PlayersKeyword);
        object onTurn = RT.get(game, OnTurnKeyword);
        // nth with a nil default makes an out-of-range pos give a nil player, and so nil cards.
        object cards = ((IFn)CardsKeyword).invoke(((IFn)NthVar.getRawRoot()).invoke(players, pos, null));
        object combis;
        object isFirstPlay = ((IFn)TurnFirstPlayVar.getRawRoot()).invoke(players, onTurn);
        // The same truthiness test applies to turn-first-play?.
        if (isFirstPlay is bool ? (bool)isFirstPlay : isFirstPlay != null)
        {
            // filter is lazy, so the legal types are only walked when find-combis consumes them.
            object playableTypes = ((IFn)FilterVar.getRawRoot()).invoke(new NotPassPredicate(), ((IFn)LegalCombiTypesKeyword).invoke(rules));
            combis = ((IFn)FindCombisVar.getRawRoot()).invoke(rules, cards, playableTypes);
        }
        else
        {
            object types = RT.vector(((IFn)TypeVar.getRawRoot()).invoke(onTableCombi), PassKeyword, BombKeyword, KingBombKeyword, StraightFlushKeyword);
            // Each call gets its own predicate holding this call's table combination. The filter
            // is lazy, so the comparisons run only when the caller realizes the result.
            combis = ((IFn)FilterVar.getRawRoot()).invoke(new PassOrHigherCombi { OnTableCombi = onTableCombi }, ((IFn)FindCombisVar.getRawRoot()).invoke(rules, cards, types));
        }
        // map is lazy too, so no move is built until the result is walked.
        return ((IFn)MapVar.getRawRoot()).invoke(new MergePlayActFn { pos = pos }, ((IFn)CombisToCombiTypesVar.getRawRoot()).invoke(combis));
    }

    public override bool HasArity(int arity)
    {
        return arity == 3;
    }

    /// <summary>A pass is kept as it is; any other combination only when it beats the table's.</summary>
    class PassOrHigherCombi : AFunction
    {
        internal object OnTableCombi;
        public override Object invoke(Object combi)
        {
            // Passes are checked first, so -higher? is never asked to compare a pass with the
            // table's combination.
            if (Util.equiv(PassKeyword, ((IFn)TypeVar.getRawRoot()).invoke(combi))) return Magic.Constants.True;
            return ((IFn)HigherVar.getRawRoot()).invoke(combi, OnTableCombi);
        }
    }
}
