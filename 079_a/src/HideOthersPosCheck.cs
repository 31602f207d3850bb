/*
 * Spec predicate over conformed arguments: invoke reads :players from the :state entry and :pos
 * from the map it receives, then returns whatever valid-pos-lower-than-players? says about them.
 * expr_29 attaches it to hide-others-hand-cards arguments.
 */
using clojure.lang;

public class HideOthersPosCheck : AFunction
{
	internal static Keyword PosKey;
	internal static Keyword StateKey;
	internal static Keyword PlayersKey;
	internal static Var ValidPosVar;
	static HideOthersPosCheck()
	{
		PosKey = Keyword.intern(null, "pos");
		StateKey = Keyword.intern(null, "state");
		PlayersKey = Keyword.intern(null, "players");
		ValidPosVar = RT.var("norsavel.big-two.specs.validation", "valid-pos-lower-than-players?");
	}
	public HideOthersPosCheck()
	{
	}
	public override object invoke(object i)
	{
		return ((IFn)ValidPosVar.getRawRoot()).invoke(((IFn)PlayersKey).invoke(((IFn)StateKey).invoke(i)), ((IFn)PosKey).invoke(i));
	}
	public override bool HasArity(int i)
	{
		return i == 1;
	}
}
