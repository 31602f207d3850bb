/*
 * Returns the position after pos and wraps back to 0: pos 3 with 4 players gives (mod 4 4), which
 * is 0. A playersNum of zero makes mod fail.
 */
using clojure.lang;

public class NextPlayPosFn : AFunction
{
	internal static Var ModVar = RT.var("clojure.core", "mod");

	internal static Var IncVar = RT.var("clojure.core", "inc");

	public override object invoke(object pos, object playersNum)
	{
		return ((IFn)ModVar.getRawRoot()).invoke(((IFn)IncVar.getRawRoot()).invoke(pos), playersNum);
	}

	public override bool HasArity(int c)
	{
		if (c != 2)
		{
			return false;
		}
		return true;
	}
}
