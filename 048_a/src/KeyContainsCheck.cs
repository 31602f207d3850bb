/*
 * Single-argument predicate used by AllKeysPresent. It turns a name into a keyword and asks
 * contains? whether Target has that key; if Target is null, contains? returns false.
 */
using clojure.lang;

public class KeyContainsCheck : AFunction
{
	internal static Var KeywordVar;
	internal static Var ContainsVar;
	internal object Target;

	static KeyContainsCheck()
	{
		KeywordVar = RT.var("clojure.core", "keyword");
		ContainsVar = RT.var("clojure.core", "contains?");
	}

	public override object invoke(object name)
	{
		return ((IFn) ContainsVar.getRawRoot()).invoke(Target, (object) (Keyword) ((IFn) KeywordVar.getRawRoot()).invoke(name));
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}
