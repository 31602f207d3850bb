/*
 * Returns the pair [First num]. CardOrderFn uses it with main-suit to build the [main-suit value]
 * keys for non-main-order.
 */
using clojure.lang;

public class PrependVectorFn : AFunction
{
	internal static Var VectorVar = RT.var("clojure.core", "vector");

	internal object First;

	public override object invoke(object num)
	{
		return ((IFn)VectorVar.getRawRoot()).invoke(First, num);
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
