/// <summary>
/// The ns form's :refer-clojure :exclude [load] (the namespace defines its own load) and its :require
/// of clojure.string, clojure.spec.alpha and the effect, processor and state namespaces.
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

	public override object invoke() {
		// The empty frame pushed here is popped in finally, so the thread's bindings return to
		// their earlier state even when a require throws.
		clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)(object)clojure.lang.PersistentArrayMap.EMPTY);
		try {
			((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(default(string),"clojure.core"), ExcludeKeyword, clojure.lang.RT.vector(clojure.lang.Symbol.intern(default(string),"load")));
			// Each lib is loaded if needed and aliased, so str/, s/, effect/, processor/ and
			// state/ names resolve in the current namespace. The value returned is require's
			// result.
			return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke(clojure.lang.RT.vector(clojure.lang.Symbol.intern(default(string),"clojure.string"), clojure.lang.Keyword.intern(default(string),"as"), clojure.lang.Symbol.intern(default(string),"str")), clojure.lang.RT.vector(clojure.lang.Symbol.intern(default(string),"clojure.spec.alpha"), clojure.lang.Keyword.intern(default(string),"as"), clojure.lang.Symbol.intern(default(string),"s")), clojure.lang.RT.vector(clojure.lang.Symbol.intern(default(string),"nornerio.event.effect"), clojure.lang.Keyword.intern(default(string),"as"), clojure.lang.Symbol.intern(default(string),"effect")), clojure.lang.RT.vector(clojure.lang.Symbol.intern(default(string),"nornerio.event.processor"), clojure.lang.Keyword.intern(default(string),"as"), clojure.lang.Symbol.intern(default(string),"processor")), clojure.lang.RT.vector(clojure.lang.Symbol.intern(default(string),"nornerio.event.state"), clojure.lang.Keyword.intern(default(string),"as"), clojure.lang.Symbol.intern(default(string),"state")));
		} finally {
			clojure.lang.Var.popThreadBindings();
		}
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
		// The symbol carries the namespace's doc string as :doc metadata. Symbol equality ignores
		// metadata, so it still matches a plain nornerio.event when require checks *loaded-libs*.
		return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern(default(string),"nornerio.event").withMeta(clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern(default(string),"doc"), (object)"适用于客户端的单机版事件框架")));
	}

	public override bool HasArity(int arity) {
		return arity == 0;
	}

}
