/*
 * Predicate that compares a value with Clojure = against the captured num; MainSuitMatchFn passes
 * it to some.
 */
using clojure.lang;

public class EqualsNumFn : AFunction
{
	internal static Var EqualsVar = RT.var("clojure.core", "=");

	internal object num;

	public override object invoke(object value)
	{
		return ((IFn)EqualsVar.getRawRoot()).invoke(value, num);
	}

	public override bool HasArity(int c)
	{
		if (c != 1)
		{
			return false;
		}
		return true;
	}
}
