/// <summary>
/// Sets up the current namespace: it refers clojure.core's public vars, then requires
/// clojure.core.protocols with the alias p and returns require's result. Both calls run inside an
/// empty thread-binding frame. The finally block pops that frame even if refer or require throws,
/// which keeps the binding stack balanced. HasArity accepts zero arguments only.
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

	public override object invoke()
	{
		// The ns form refers clojure.core and requires clojure.core.protocols, whose datafy the
		// namespace's own datafy wraps.
		clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
		try
		{
			((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
			return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke(clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "clojure.core.protocols"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "p")));
		}
		finally
		{
			clojure.lang.Var.popThreadBindings();
		}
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
