/*
 * Single-argument predicate testing clojure.core/= against ExpectedValue; PositionSwapBuilder
 * hands it to remove to drop every element equal to that value.
 */
using clojure.lang;

public class EqualsFirstValue : AFunction
{
	public override object invoke(object i)
	{
		return ((IFn)EqualVar.getRawRoot()).invoke(i, ExpectedValue);
	}

	public override bool HasArity(int i)
	{
		if (i != 1)
		{
			return false;
		}
		return true;
	}

	static EqualsFirstValue()
	{
		EqualVar = RT.var("clojure.core", "=");
	}

	internal static Var EqualVar;

	internal object ExpectedValue;
}
