/*
 * Advances a game state by one robot turn. robot-play picks cards from a map holding the state and
 * the :next-pos position. advance then receives state, position and those cards together.
 */
using Magic;
using clojure.lang;

public class RobotMoveStep: AFunction {
internal static Keyword PosKey = Keyword.intern(null, "pos");
internal static Keyword CardsKey = Keyword.intern(null, "cards");
internal static Keyword NextPosKey = Keyword.intern(null, "next-pos");
internal static Keyword StateKey = Keyword.intern(null, "state");
internal static Var AdvanceVar = RT.var("norsavel.big-two", "advance");
internal static Var RobotPlayVar = RT.var("norsavel.big-two", "robot-play");

/// <summary>
/// Advances `state` by the robot-play of the player at :next-pos.
/// </summary>
public override object invoke(object state) {
object pos = NextPosKey.invoke(state);
// robot-play receives only :state and :pos, while advance receives the same keys plus :cards.
return ((IFn)AdvanceVar.getRawRoot()).invoke(RT.mapUniqueKeys(StateKey, state, PosKey, pos, CardsKey, ((IFn)RobotPlayVar.getRawRoot()).invoke(RT.mapUniqueKeys(StateKey, state, PosKey, pos))));
}
public override bool HasArity(int arity) {
return arity == 1;
}
}
