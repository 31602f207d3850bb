/*
 * Closure over Source: RT.get returns the value for key, or null when the key is absent.
 */
using clojure.lang;

public class KeyLookup : AFunction
{
	internal object Source;

	public override object invoke(object key)
	{
		return RT.get(Source, key);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}
