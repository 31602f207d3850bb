/*
 * Advances a game state by one player turn. It reads the next position and asks player-move for
 * that position's cards. It then passes state, position and cards to advance as one map.
 */
using Magic;
using clojure.lang;

public class PlayerMoveStep: AFunction {
internal static Keyword PosKey = Keyword.intern(null, "pos");
internal static Keyword CardsKey = Keyword.intern(null, "cards");
internal static Keyword NextPosKey = Keyword.intern(null, "next-pos");
internal static Keyword StateKey = Keyword.intern(null, "state");
internal static Var AdvanceVar = RT.var("norsavel.big-two", "advance");
internal static Var PlayerMoveVar = RT.var("norsavel.big-two-integration", "player-move");

/// <summary>
/// Advances `state` by a random possible play (player-move) of the player at :next-pos.
/// </summary>
public override object invoke(object state) {
// The keyword is called as a function, so a state without :next-pos gives a null position.
object pos = NextPosKey.invoke(state);
return ((IFn)AdvanceVar.getRawRoot()).invoke(RT.mapUniqueKeys(StateKey, state, PosKey, pos, CardsKey, ((IFn)PlayerMoveVar.getRawRoot()).invoke(state, pos)));
}
public override bool HasArity(int arity) {
return arity == 1;
}
}
