/*
 * For a value x, returns [[Key x] x] when Predicate accepts the pair [Key x], otherwise just [x].
 * CardOrderFn maps it over constant-main-order with the main suit as Key and the deck set as
 * Predicate.
 */
using clojure.lang;

public class ConditionalPairFn : AFunction
{
	internal static Var VectorVar = RT.var("clojure.core", "vector");

	internal object Key;

	internal object Predicate;

	public APersistentVector invokeTyped(object x)
	{
		object pair = ((IFn)VectorVar.getRawRoot()).invoke(Key, x);
		object matches = ((IFn)Predicate).invoke(pair);
		return (matches is bool ? (bool)matches : matches != null) ? (APersistentVector)RT.vector(pair, x) : (APersistentVector)RT.vector(x);
	}

	public override object invoke(object x)
	{
		return invokeTyped(x);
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
