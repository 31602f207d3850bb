/// <summary>
/// Chooses the robot's moves for a seat by trying move sources in a fixed order and returning the
/// first truthy result: the auto pass for lacking cards, then finishing moves, then leader moves on
/// a turn's first play or follower moves otherwise. The state may arrive as a map or as a seq of
/// alternating keys and values, which is first turned into a map. Truthiness follows Clojure rules:
/// only nil and false fall through, so an empty vector from a source still ends the search.
/// </summary>
public class RobotMoveDispatcher : clojure.lang.AFunction {
    internal static clojure.lang.Keyword OnTurnKey;
    internal static clojure.lang.Keyword PlayersKey;
    internal static clojure.lang.Var RobotAutoPassWhenLackMovesVar;
    internal static clojure.lang.Var RobotPlayFinishMovesVar;
    internal static clojure.lang.Var IsSeqFn;
    internal static clojure.lang.Var RobotPlayFollowerMovesVar;
    internal static clojure.lang.Var RobotPlayLeaderMovesVar;
    internal static clojure.lang.Var TurnFirstPlayVar;
    internal static clojure.lang.Var SeqFn;

    static RobotMoveDispatcher() {
        OnTurnKey = clojure.lang.Keyword.intern((string)null, "on-turn");
        PlayersKey = clojure.lang.Keyword.intern((string)null, "players");
        RobotAutoPassWhenLackMovesVar = clojure.lang.RT.var("nornerio.gd.robot", "robot-auto-pass-when-lack-moves");
        RobotPlayFinishMovesVar = clojure.lang.RT.var("nornerio.gd.robot", "robot-play-finish-moves");
        IsSeqFn = clojure.lang.RT.var("clojure.core", "seq?");
        RobotPlayFollowerMovesVar = clojure.lang.RT.var("nornerio.gd.robot", "robot-play-follower-moves");
        RobotPlayLeaderMovesVar = clojure.lang.RT.var("nornerio.gd.robot", "robot-play-leader-moves");
        TurnFirstPlayVar = clojure.lang.RT.var("nornerio.gd.core", "turn-first-play?");
        SeqFn = clojure.lang.RT.var("clojure.core", "seq");
    }
    public RobotMoveDispatcher() {}
    public override object invoke(object p__44099, object pos, object m) {
        object map__44100 = p__44099;
        object is_seq = ((clojure.lang.IFn)IsSeqFn.getRawRoot()).invoke(map__44100);
        // Example: a seq (:players ps :on-turn t) becomes {:players ps, :on-turn t}; a map is used
        // unchanged.
        object state = (is_seq is bool ? (bool)is_seq : is_seq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke(map__44100)) : map__44100;
        object players = clojure.lang.RT.get(state, PlayersKey);
        object on_turn = clojure.lang.RT.get(state, OnTurnKey);
        // Tried first, so a seat that may auto-pass passes before any finishing or strategic move
        // is considered; this source gives nil on a turn's first play.
        object auto_pass = ((clojure.lang.IFn)RobotAutoPassWhenLackMovesVar.getRawRoot()).invoke(state, pos, m);
        if (auto_pass is bool ? (bool)auto_pass : auto_pass != null) {
            return auto_pass;
        }
        // Reached only when the auto pass gave nil or false; a truthy finishing result is returned
        // as it is.
        object finish = ((clojure.lang.IFn)RobotPlayFinishMovesVar.getRawRoot()).invoke(state, pos, m);
        if (finish is bool ? (bool)finish : finish != null) {
            return finish;
        }
        object first_play = ((clojure.lang.IFn)TurnFirstPlayVar.getRawRoot()).invoke(players, on_turn);
        // Only the follower source receives m, the combination on the table; the leader source is
        // called with state and seat alone.
        return (first_play is bool ? (bool)first_play : first_play != null)
            ? ((clojure.lang.IFn)RobotPlayLeaderMovesVar.getRawRoot()).invoke(state, pos)
            : ((clojure.lang.IFn)RobotPlayFollowerMovesVar.getRawRoot()).invoke(state, pos, m);
    }
    /// <summary>
    /// Accepts exactly three arguments, matching the call shape of every source it dispatches to.
    /// </summary>
    public override bool HasArity(int m) {
        if (m != 3) {
            return false;
        }
        return true;
    }
}
