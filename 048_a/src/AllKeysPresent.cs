/*
 * Checks that every name in a sequence is a key of the map held in Keys. Each call builds a fresh
 * KeyContainsCheck aimed at Keys and passes it to every?, then turns the result into a bool.
 */
using clojure.lang;

public class AllKeysPresent : AFunction, Magic.Function<bool, object>
{
	internal static Var KeywordVar;
	internal static Var ContainsVar;
	internal static Var EveryVar;
	internal object Keys;

	static AllKeysPresent()
	{
		KeywordVar = RT.var("clojure.core", "keyword");
		ContainsVar = RT.var("clojure.core", "contains?");
		EveryVar = RT.var("clojure.core", "every?");
	}

	public bool invokeTyped(object args)
	{
		IFn every = (IFn) EveryVar.getRawRoot();
		KeyContainsCheck check = new KeyContainsCheck();
		check.Target = Keys;
		// An empty args sequence gives true, because every? holds for no elements.
		object result = every.invoke((object) check, args);
		return RT.booleanCast(result);
	}

	public override object invoke(object args)
	{
		return invokeTyped(args) ? (object) Magic.Constants.True : (object) Magic.Constants.False;
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}
