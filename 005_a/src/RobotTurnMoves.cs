/// <summary>
/// Three-argument fn that finds an automatic move for the seat at pos. Data flows from state to
/// rules, players and the seat's cards, then to candidate combination types and the matches of
/// those types in the hand. When the seat does not lead, the matches are filtered against the table
/// combination, and the rest are expanded into moves by mapcat. The move comes from
/// leader-last-card-move or last-move, each gated by a rules flag, and the result is nil or a
/// one-element vector with the move labelled :auto.
/// </summary>
public class RobotTurnMoves : clojure.lang.AFunction {
    internal static clojure.lang.Keyword OnTurnKey;
    internal static clojure.lang.Keyword AutoPlayLastMoveKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword ActKey;
    internal static clojure.lang.Keyword RulesKey;
    internal static clojure.lang.Keyword NextActsKey;
    internal static clojure.lang.Keyword LabelKey;
    internal static clojure.lang.Keyword RobotStrategyKey;
    internal static clojure.lang.Keyword AutoPlayLeaderLastCardKey;
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Keyword PlayersKey;
    internal static clojure.lang.Keyword LegalCombiTypesKey;
    internal static clojure.lang.Keyword PlayKey;
    internal static clojure.lang.Keyword AutoKey;
    internal static clojure.lang.Keyword LevelCardNumKey;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var CardsCntToCombiTypesVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var MapvVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var SeqPredVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var LeaderLastCardMoveVar;
    internal static clojure.lang.Var MatchToValidMovesVar;
    internal static clojure.lang.Var LastMoveVar;
    internal static clojure.lang.Var TurnFirstPlayVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var MatchHigherVar;
    internal static clojure.lang.Var FindCombiMatchesVar;
    internal static clojure.lang.Var MergeVar;
    static RobotTurnMoves()
    {
        OnTurnKey = clojure.lang.Keyword.intern((string)null, "on-turn");
        AutoPlayLastMoveKey = clojure.lang.Keyword.intern((string)null, "auto-play-last-move?");
        PosKey = clojure.lang.Keyword.intern((string)null, "pos");
        ActKey = clojure.lang.Keyword.intern((string)null, "act");
        RulesKey = clojure.lang.Keyword.intern((string)null, "rules");
        NextActsKey = clojure.lang.Keyword.intern((string)null, "next-acts");
        LabelKey = clojure.lang.Keyword.intern((string)null, "label");
        RobotStrategyKey = clojure.lang.Keyword.intern((string)null, "robot-strategy");
        AutoPlayLeaderLastCardKey = clojure.lang.Keyword.intern((string)null, "auto-play-leader-last-card?");
        CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
        PlayersKey = clojure.lang.Keyword.intern((string)null, "players");
        LegalCombiTypesKey = clojure.lang.Keyword.intern((string)null, "legal-combi-types");
        PlayKey = clojure.lang.Keyword.intern((string)null, "play");
        AutoKey = clojure.lang.Keyword.intern((string)null, "auto");
        LevelCardNumKey = clojure.lang.Keyword.intern((string)null, "level-card-num");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        CardsCntToCombiTypesVar = clojure.lang.RT.var("nornerio.gd.core", "cards-cnt->possible-combi-types");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        MapvVar = clojure.lang.RT.var("clojure.core", "mapv");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        LeaderLastCardMoveVar = clojure.lang.RT.var("nornerio.gd.robot", "leader-last-card-move");
        MatchToValidMovesVar = clojure.lang.RT.var("nornerio.gd.robot", "match->valid-moves");
        LastMoveVar = clojure.lang.RT.var("nornerio.gd.robot", "last-move");
        TurnFirstPlayVar = clojure.lang.RT.var("nornerio.gd.core", "turn-first-play?");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        MatchHigherVar = clojure.lang.RT.var("nornerio.gd.combination", "match-higher?");
        FindCombiMatchesVar = clojure.lang.RT.var("nornerio.gd.combination", "find-combi-matches");
        MergeVar = clojure.lang.RT.var("clojure.core", "merge");
    }
    public RobotTurnMoves()
    {
    }

    /// <summary>
    /// robot-play-finish-moves: when the seat's whole hand makes one legal combination that may be
    /// played now, it is played at once (as :auto), if the rules ask for it.
    /// </summary>
    public override object invoke(object state, object pos, object onTableCombi)
    {
        // rules and players are read once; a missing key gives nil, which the helpers below then
        // receive.
        object rules = clojure.lang.RT.get(state, RulesKey);
        object players = clojure.lang.RT.get(state, PlayersKey);
        // pos must be a valid index into players, since nth without a default throws when it is
        // out of range; the seat's :cards is the hand used by every later step.
        object cards = clojure.lang.RT.get(((clojure.lang.IFn)NthVar.getRawRoot()).invoke(players, pos), CardsKey);
        // Whether the seat leads is judged from the state's :on-turn through turn-first-play?, not
        // from pos.
        bool leader = clojure.lang.RT.booleanCast(((clojure.lang.IFn)TurnFirstPlayVar.getRawRoot()).invoke(players, clojure.lang.RT.get(state, OnTurnKey)));
        // Candidate types depend on the hand's card count and the rules' :legal-combi-types; e.g.
        // a three-card hand passes 3.
        object types = ((clojure.lang.IFn)CardsCntToCombiTypesVar.getRawRoot()).invoke(clojure.lang.RT.count(cards), clojure.lang.RT.get(rules, LegalCombiTypesKey));
        object matches = ((clojure.lang.IFn)FindCombiMatchesVar.getRawRoot()).invoke(rules, cards, types);
        // When not leading, matches are narrowed by a MatchHigherCheck holding onTableCombi and
        // the rules' :level-card-num; a leader keeps every match.
        if (!leader)
            matches = ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new MatchHigherCheck { HigherThan = onTableCombi, Combi = clojure.lang.RT.get(rules, LevelCardNumKey) }, matches);
        // Each match is expanded by MatchValidMovesCall into a seq of moves, and mapcat
        // concatenates them lazily; no matches gives no moves.
        object moves = ((clojure.lang.IFn)RT_mapcat()).invoke(new MatchValidMovesCall { Position = pos, rules = rules, Action = cards }, matches);
        // Only a leader with :auto-play-leader-last-card? truthy asks leader-last-card-move,
        // passing true as its third argument; every other case starts with no move.
        object move = leader
            ? (clojure.lang.RT.booleanCast(clojure.lang.RT.get(rules, AutoPlayLeaderLastCardKey)) ? ((clojure.lang.IFn)LeaderLastCardMoveVar.getRawRoot()).invoke(moves, players, Magic.Constants.True) : null)
            : null;
        // Fallback: last-move is tried only when no move was found yet and :auto-play-last-move?
        // is truthy, so with both flags off the result is always nil.
        if (move == null && clojure.lang.RT.booleanCast(clojure.lang.RT.get(rules, AutoPlayLastMoveKey)))
            move = ((clojure.lang.IFn)LastMoveVar.getRawRoot()).invoke(rules, players, pos, moves);
        // The chosen move is wrapped in a one-element vector with :label :auto; nil means no
        // automatic move.
        return move == null ? null : clojure.lang.RT.vector(((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(move, LabelKey, AutoKey));
    }

    /// <summary>
    /// Resolves clojure.core/mapcat on each call instead of in the static constructor; either way
    /// the root is read at call time.
    /// </summary>
    static object RT_mapcat() { return clojure.lang.RT.var("clojure.core", "mapcat").getRawRoot(); }
    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }
        return true;
    }
}
