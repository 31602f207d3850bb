/*
 * Predicate that is true only for a map holding both the meta and the data keys, in the manner of
 * an and over three checks.
 */
using clojure.lang;

public class MetaDataOf : AFunction
{
	internal static Keyword MetaKeyword;
	internal static Keyword DataKeyword;
	internal static Var MapPredicateVar;
	internal static Var ContainsVar;

	static MetaDataOf()
	{
		MetaKeyword = Keyword.intern(null, "meta");
		DataKeyword = Keyword.intern(null, "data");
		MapPredicateVar = RT.var("clojure.core", "map?");
		ContainsVar = RT.var("clojure.core", "contains?");
	}

	public override object invoke(object x)
	{
		object isMap = ((IFn) MapPredicateVar.getRawRoot()).invoke(x);
		// Each failing step returns its own false result, so evaluation stops at the first missing
		// condition and the later contains? calls are skipped.
		if (RT.booleanCast(isMap))
		{
			object hasMeta = ((IFn) ContainsVar.getRawRoot()).invoke(x, (object) MetaKeyword);
			if (RT.booleanCast(hasMeta))
			{
				return ((IFn) ContainsVar.getRawRoot()).invoke(x, (object) DataKeyword);
			}
			else
			{
				return hasMeta;
			}
		}
		else
		{
			return isMap;
		}
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}
