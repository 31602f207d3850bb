/*
 * Comparator that orders collections by count, longest first. Right is compared against left, so
 * for a left count of 3 and a right count of 1 it returns a negative number and left sorts first.
 */
using clojure.lang;

public class CompareByCount : AFunction, Magic.Function<int, object, object>
{
	internal static Var CountVar;

	static CompareByCount()
	{
		CountVar = RT.var("clojure.core", "count");
	}

	public int invokeTyped(object left, object right)
	{
		return Util.compare((object) RT.count(right), (object) RT.count(left));
	}

	public override object invoke(object left, object right)
	{
		return (object) invokeTyped(left, right);
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}
