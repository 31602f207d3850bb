public class LoadedLibRegistrar : clojure.lang.AFunction
{
	internal static clojure.lang.Var CommuteVar;

	internal static clojure.lang.Var ConjVar;

	internal static clojure.lang.Var DerefVar;

	static LoadedLibRegistrar()
	{
		CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
		ConjVar = clojure.lang.RT.var("clojure.core", "conj");
		DerefVar = clojure.lang.RT.var("clojure.core", "deref");
	}

	public LoadedLibRegistrar()
	  : base()
	{
	}

	public override object invoke()
	{
		// commute works only inside a transaction, so callers must go through
		// LockingTransaction.runInTransaction. conj onto the *loaded-libs* set keeps one entry if
		// this runs twice, and reapplying it at commit is harmless.
		return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern(null, "norsavel.meta-game.utils"));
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
