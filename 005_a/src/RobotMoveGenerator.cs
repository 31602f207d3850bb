/// <summary>
/// Function object of arity 3 for move generation: the follower's move (robot-play-follower-moves).
/// </summary>
public class RobotMoveGenerator : clojure.lang.AFunction {
    internal static clojure.lang.Keyword FollowerKey;
    internal static clojure.lang.Keyword OnTurnKey;
    internal static clojure.lang.Keyword PlayerCountKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword TypeKey;
    internal static clojure.lang.Keyword KingBombKey;
    internal static clojure.lang.Keyword ActKey;
    internal static clojure.lang.Keyword RulesKey;
    internal static clojure.lang.Keyword PassFirstKey;
    internal static clojure.lang.Keyword StraightFlushKey;
    internal static clojure.lang.Keyword CombisPriorityKey;
    internal static clojure.lang.Keyword FollowPriorityKey;
    internal static clojure.lang.Keyword RobotStrategyKey;
    internal static clojure.lang.Keyword CombiTypeKey;
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Keyword PlayersKey;
    internal static clojure.lang.Keyword LegalCombiTypesKey;
    internal static clojure.lang.Keyword PassKey;
    internal static clojure.lang.Keyword BeatFirstKey;
    internal static clojure.lang.Keyword PlayKey;
    internal static clojure.lang.Keyword LevelCardNumKey;
    internal static clojure.lang.Keyword BombKey;
    internal static clojure.lang.Var MapcatFn;
    internal static clojure.lang.Var EqualFn;
    internal static clojure.lang.Var StrFn;
    internal static clojure.lang.Var PartnerPosVar;
    internal static clojure.lang.Var CountFn;
    internal static clojure.lang.Var NotFn;
    internal static clojure.lang.Var NthFn;
    internal static clojure.lang.Var FilterFn;
    internal static clojure.lang.Var TurnLastPlayVar;
    internal static clojure.lang.Var IsSeqFn;
    internal static clojure.lang.Var FindNotSplitMoveVar;
    internal static clojure.lang.Var ConcatFn;
    internal static clojure.lang.Var MatchToValidMovesVar;
    internal static clojure.lang.Var GetInFn;
    internal static clojure.lang.Var FirstFn;
    internal static clojure.lang.Var SeqFn;
    internal static clojure.lang.Var MatchHigherVar;
    internal static clojure.lang.Var FindCombiMatchesVar;
    internal static clojure.lang.Var MergeFn;

    /// <summary>
    /// Keywords are interned without a namespace and vars are resolved once here; invoke reads each
    /// var's root per call, so redefinitions of the robot, core and combination functions take
    /// effect.
    /// </summary>
    static RobotMoveGenerator() {
        FollowerKey = clojure.lang.Keyword.intern((string)null, "follower");
        OnTurnKey = clojure.lang.Keyword.intern((string)null, "on-turn");
        PlayerCountKey = clojure.lang.Keyword.intern((string)null, "player-count");
        PosKey = clojure.lang.Keyword.intern((string)null, "pos");
        TypeKey = clojure.lang.Keyword.intern((string)null, "type");
        KingBombKey = clojure.lang.Keyword.intern((string)null, "king-bomb");
        ActKey = clojure.lang.Keyword.intern((string)null, "act");
        RulesKey = clojure.lang.Keyword.intern((string)null, "rules");
        PassFirstKey = clojure.lang.Keyword.intern((string)null, "pass-first");
        StraightFlushKey = clojure.lang.Keyword.intern((string)null, "straight-flush");
        CombisPriorityKey = clojure.lang.Keyword.intern((string)null, "combis-priority");
        FollowPriorityKey = clojure.lang.Keyword.intern((string)null, "follow-priority");
        RobotStrategyKey = clojure.lang.Keyword.intern((string)null, "robot-strategy");
        CombiTypeKey = clojure.lang.Keyword.intern((string)null, "combi-type");
        CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
        PlayersKey = clojure.lang.Keyword.intern((string)null, "players");
        LegalCombiTypesKey = clojure.lang.Keyword.intern((string)null, "legal-combi-types");
        PassKey = clojure.lang.Keyword.intern((string)null, "pass");
        BeatFirstKey = clojure.lang.Keyword.intern((string)null, "beat-first");
        PlayKey = clojure.lang.Keyword.intern((string)null, "play");
        LevelCardNumKey = clojure.lang.Keyword.intern((string)null, "level-card-num");
        BombKey = clojure.lang.Keyword.intern((string)null, "bomb");
        MapcatFn = clojure.lang.RT.var("clojure.core", "mapcat");
        EqualFn = clojure.lang.RT.var("clojure.core", "=");
        StrFn = clojure.lang.RT.var("clojure.core", "str");
        PartnerPosVar = clojure.lang.RT.var("nornerio.gd.core", "partner-pos");
        CountFn = clojure.lang.RT.var("clojure.core", "count");
        NotFn = clojure.lang.RT.var("clojure.core", "not");
        NthFn = clojure.lang.RT.var("clojure.core", "nth");
        FilterFn = clojure.lang.RT.var("clojure.core", "filter");
        TurnLastPlayVar = clojure.lang.RT.var("nornerio.gd.core", "turn-last-play");
        IsSeqFn = clojure.lang.RT.var("clojure.core", "seq?");
        FindNotSplitMoveVar = clojure.lang.RT.var("nornerio.gd.robot", "find-not-split-move");
        ConcatFn = clojure.lang.RT.var("clojure.core", "concat");
        MatchToValidMovesVar = clojure.lang.RT.var("nornerio.gd.robot", "match->valid-moves");
        GetInFn = clojure.lang.RT.var("clojure.core", "get-in");
        FirstFn = clojure.lang.RT.var("clojure.core", "first");
        SeqFn = clojure.lang.RT.var("clojure.core", "seq");
        MatchHigherVar = clojure.lang.RT.var("nornerio.gd.combination", "match-higher?");
        FindCombiMatchesVar = clojure.lang.RT.var("nornerio.gd.combination", "find-combi-matches");
        MergeFn = clojure.lang.RT.var("clojure.core", "merge");
    }
    public RobotMoveGenerator() {}

    /// <summary>
    /// robot-play-follower-moves: passes when the partner played last and the strategy puts passing
    /// first; otherwise the weakest non-splitting move of the table's type that beats it, then a
    /// bomb type (not against the partner), else a pass.
    /// </summary>
    public override object invoke(object state, object pos, object onTableCombi)
    {
        object rules = clojure.lang.RT.get(state, RulesKey);
        object players = clojure.lang.RT.get(state, PlayersKey);
        // turn-last-play receives only the :on-turn value; its :pos is compared with the partner's
        // seat below, and a nil result makes that comparison false unless partner is nil too.
        object lastPlay = ((clojure.lang.IFn)TurnLastPlayVar.getRawRoot()).invoke(clojure.lang.RT.get(state, OnTurnKey));
        // The player count comes from :player-count in rules when present, else from the size of
        // players; e.g. four players and no setting gives partner-pos(4, pos). The count is
        // computed even when the setting exists.
        object partner = ((clojure.lang.IFn)PartnerPosVar.getRawRoot()).invoke(clojure.lang.RT.get(rules, PlayerCountKey, (object)(long)clojure.lang.RT.count(players)), pos);
        // Util.equiv compares numbers by value across boxed integer types, so a long partner seat
        // matches an int :pos.
        bool partnerLast = clojure.lang.Util.equiv(partner, clojure.lang.RT.get(lastPlay, PosKey));
        // Nested lookup of :robot-strategy, then :follower, then :follow-priority; a missing level
        // yields nil, which never equals :pass-first.
        object followPriority = ((clojure.lang.IFn)GetInFn.getRawRoot()).invoke(rules, clojure.lang.RT.vector(RobotStrategyKey, FollowerKey, FollowPriorityKey));
        // Built before any branching because both the early exit and the no-move fallback return
        // it; unlike the auto pass it carries no :label.
        object pass = clojure.lang.RT.vector(clojure.lang.RT.mapUniqueKeys(PosKey, pos, ActKey, PlayKey, CombiTypeKey, PassKey, CardsKey, clojure.lang.PersistentVector.EMPTY));
        // With :pass-first the seat never competes with its partner's play; any other priority
        // value goes on to search for a move.
        if (partnerLast && clojure.lang.Util.equiv(PassFirstKey, followPriority)) return pass;
        // The -type var is resolved by name on each call rather than held in a static field; its
        // result becomes the first combination type in the search list.
        object tableType = ((clojure.lang.IFn)clojure.lang.RT.var("nornerio.gd.combination", "-type").getRawRoot()).invoke(onTableCombi);
        // Against the partner only the table's own type is searched; otherwise the bomb types
        // follow it. Example: a :pair table with an opponent last gives (:pair :bomb
        // :straight-flush :king-bomb).
        object types = partnerLast ? clojure.lang.RT.vector(tableType) : ((clojure.lang.IFn)ConcatFn.getRawRoot()).invoke(clojure.lang.RT.vector(tableType), clojure.lang.RT.vector(BombKey, StraightFlushKey, KingBombKey));
        // find-not-split-move receives the whole state, the seat, the candidate types and the
        // table combination; its single result, when not nil, is taken as the move.
        object move = ((clojure.lang.IFn)FindNotSplitMoveVar.getRawRoot()).invoke(state, pos, types, onTableCombi);
        // Only nil selects the pass; any other result is wrapped as a one-move vector, matching
        // the vector shape the other move sources return.
        return move == null ? pass : clojure.lang.RT.vector(move);
    }
    /// <summary>
    /// Accepts exactly three arguments: state, seat position and table combination, as the
    /// dispatcher passes them.
    /// </summary>
    public override bool HasArity(int m) {
        if (m != 3) {
            return false;
        }
        return true;
    }
}
