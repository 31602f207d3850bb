/*
 * Applies SourceFunction to a collection and returns the first element of the result;
 * FlopLevelDecider passes shuffle-fn here, so the pick depends on the order that function
 * produces.
 */
using clojure.lang;

public class FirstElementSelector : AFunction
{
	public override object invoke(object coll)
	{
		return ((IFn)FirstVar.getRawRoot()).invoke(((IFn)SourceFunction).invoke(coll));
	}

	public override bool HasArity(int i)
	{
		if (i != 1)
		{
			return false;
		}
		return true;
	}

	static FirstElementSelector()
	{
		FirstVar = RT.var("clojure.core", "first");
	}

	internal static Var FirstVar;

	internal object SourceFunction;
}
