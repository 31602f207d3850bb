/// <summary>
/// Holds the refer and require vars with an exclude keyword, but has no invoke body, so calling it
/// with zero arguments does nothing here.
/// </summary>
public class LibraryRequirer : clojure.lang.AFunction {
	internal static clojure.lang.Keyword ExcludeKeyword;
	internal static clojure.lang.Var ReferVar;
	internal static clojure.lang.Var RequireVar;

    static LibraryRequirer() {
		ExcludeKeyword = clojure.lang.Keyword.intern(default(string),"exclude");
		ReferVar = clojure.lang.RT.var("clojure.core","refer");
		RequireVar = clojure.lang.RT.var("clojure.core","require");
	}

	public LibraryRequirer() {
	}

	public override bool HasArity(int arity) {
		return arity == 0;
	}

}

public class LoadedLibsRegistrar : clojure.lang.AFunction {
	internal static clojure.lang.Var CommuteVar;
	internal static clojure.lang.Var ConjVar;
	internal static clojure.lang.Var DerefVar;

    static LoadedLibsRegistrar() {
		CommuteVar = clojure.lang.RT.var("clojure.core","commute");
		ConjVar = clojure.lang.RT.var("clojure.core","conj");
		DerefVar = clojure.lang.RT.var("clojure.core","deref");
	}

	public LoadedLibsRegistrar() {
	}

	/// <summary>
	/// Commute needs a running transaction, so this function is only valid when passed to
	/// LockingTransaction.runInTransaction.
	/// </summary>
	public override object invoke() {
		return ((clojure.lang.IFn)(object)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)(object)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern(default(string),"nornerio.event").withMeta(clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern(default(string),"doc"), (object)"适用于客户端的单机版事件框架")));
	}

	public override bool HasArity(int arity) {
		return arity == 0;
	}

}
