/*
 * Builds a robot's move as a map of :act, :pos and :cards. The act comes from next-act on the
 * state, and the cards come from the robot-play var for that state and seat.
 */
using clojure.lang;

public class RobotMoveFunction : clojure.lang.AFunction
{
	internal static Keyword PosKey;
	internal static Keyword StateKey;
	internal static Keyword ActKey;
	internal static Keyword CardsKey;
	internal static Var NextActVar;
	internal static Var RobotPlayVar;
	static RobotMoveFunction()
	{
		PosKey = Keyword.intern(null, "pos");
		StateKey = Keyword.intern(null, "state");
		ActKey = Keyword.intern(null, "act");
		CardsKey = Keyword.intern(null, "cards");
		NextActVar = RT.var("norsavel.big-two", "next-act");
		RobotPlayVar = RT.var("norsavel.big-two", "robot-play");
	}
	public RobotMoveFunction()
	{
	}
	public APersistentMap invokeTyped(object state, object pos, object i)
	{
		// The third argument is ignored, and next-act runs before robot-play. robot-play receives
		// one map {:state state :pos pos}, which matches the :keys destructuring its metadata
		// declares. Both roots are read on each call.
		return (APersistentMap)RT.mapUniqueKeys(ActKey, ((IFn)NextActVar.getRawRoot()).invoke(state), PosKey, pos, CardsKey, ((IFn)RobotPlayVar.getRawRoot()).invoke(RT.mapUniqueKeys(StateKey, state, PosKey, pos)));
	}
	public override object invoke(object state, object pos, object i)
	{
		return invokeTyped(state, pos, i);
	}
	public override bool HasArity(int i)
	{
		return i == 3;
	}
}
