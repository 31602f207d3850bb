/*
 * map-indexed calls this with the index and then the item. Returning [item index] lets into build
 * a map from each item to its position.
 */
using clojure.lang;

public class ReversePairVectorFn : AFunction
{
	public APersistentVector invokeTyped(object idx, object num)
	{
		return (APersistentVector)RT.vector(num, idx);
	}

	public override object invoke(object idx, object num)
	{
		return invokeTyped(idx, num);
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
