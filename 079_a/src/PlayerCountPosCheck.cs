/*
 * Runs the same check as HideOthersPosCheck, and expr_27 attaches it to last-play? arguments.
 * invoke passes (:players (:state m)) and (:pos m) of the conformed argument map to
 * valid-pos-lower-than-players? and returns its result unchanged.
 */
using clojure.lang;

public class PlayerCountPosCheck : AFunction
{
	internal static Keyword PosKey;
	internal static Keyword StateKey;
	internal static Keyword PlayersKey;
	internal static Var ValidPosVar;
	static PlayerCountPosCheck()
	{
		PosKey = Keyword.intern(null, "pos");
		StateKey = Keyword.intern(null, "state");
		PlayersKey = Keyword.intern(null, "players");
		ValidPosVar = RT.var("norsavel.big-two.specs.validation", "valid-pos-lower-than-players?");
	}
	public PlayerCountPosCheck()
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
