/*
 * Adapts a two-argument function to one argument: invoking with a value calls TargetFunction with
 * that value followed by BoundArgument.
 */
using clojure.lang;
public class TreeFunctionBinder : AFunction {
	internal object TargetFunction;
	internal object BoundArgument;
	public TreeFunctionBinder() : base()
	{
	}
	public override object invoke(object tree)
	{
		return ((IFn)TargetFunction).invoke(tree, BoundArgument);
	}
	public override bool HasArity(int i)
	{
		if (i != 1)
			return false;
		return true;
	}
}
