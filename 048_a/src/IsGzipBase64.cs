/*
 * Tests whether a value is a string that begins with the fixed prefix passed to starts-with?.
 */
using clojure.lang;

public class IsGzipBase64 : AFunction
{
	internal static Var StartsWithVar;
	internal static Var StringPredicateVar;

	static IsGzipBase64()
	{
		StartsWithVar = RT.var("clojure.string", "starts-with?");
		StringPredicateVar = RT.var("clojure.core", "string?");
	}

	public override object invoke(object @string)
	{
		object isString = ((IFn) StringPredicateVar.getRawRoot()).invoke(@string);
		if (RT.booleanCast(isString))
		{
			return ((IFn) StartsWithVar.getRawRoot()).invoke(@string, (object) @"H4sI");
		}
		else
		{
			// Non-strings, null included, return the false value from string? itself instead of a
			// new one.
			return isString;
		}
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}
