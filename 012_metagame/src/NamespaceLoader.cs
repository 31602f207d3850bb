/// <summary>
/// Resolves refer and require once, when the type is first used. HasArity accepts only calls with
/// no arguments.
/// </summary>
public class NamespaceLoader : clojure.lang.AFunction
{
	internal static clojure.lang.Var ReferVar;

	internal static clojure.lang.Var RequireVar;

	static NamespaceLoader()
	{
		ReferVar = clojure.lang.RT.var("clojure.core", "refer");
		RequireVar = clojure.lang.RT.var("clojure.core", "require");
	}

	public NamespaceLoader()
	  : base()
	{
	}

	public override bool HasArity(int arity)
	{
		bool result;
		bool matches;
		if (arity == 0)
		{
			matches = true;
		}
		else
		{
			matches = false;
		}
		result = matches;
		return result;
	}
}
