/*
 * Looks up a function through cache-resolve using key, then calls that function with obj and
 * returns its result.
 */
using clojure.lang;

public class ResolveCached : AFunction
{
	internal static Var CacheResolveVar;

	static ResolveCached()
	{
		CacheResolveVar = RT.var("nornerio.sync-game.impl", "cache-resolve");
	}

	public override object invoke(object key, object obj)
	{
		object resolver = ((IFn) CacheResolveVar.getRawRoot()).invoke(key);
		return ((IFn) resolver).invoke(obj);
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}
