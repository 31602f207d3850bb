using System;
using clojure.lang;

public class NamespaceLoader : AFunction {
	internal static Var ReferFn = RT.var("clojure.core", "refer");
	internal static Var RequireFn = RT.var("clojure.core", "require");
	/// <summary>
	/// The ns form's requires: clojure.core referred, clojure.string as str, editscript.core as e and
	/// nornerio.integrated-client.utils as utils.
	/// </summary>
	public override object invoke() {
		// An empty binding frame is pushed around refer and require, and the finally block pops it
		// even when require throws.
		Var.pushThreadBindings(PersistentArrayMap.EMPTY);
		try {
			((IFn)ReferFn.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
			return ((IFn)RequireFn.getRawRoot()).invoke(RT.vector(new object[] { Symbol.intern(null, "clojure.string"), Keyword.intern(null, "as"), Symbol.intern(null, "str") }), RT.vector(new object[] { Symbol.intern(null, "editscript.core"), Keyword.intern(null, "as"), Symbol.intern(null, "e") }), RT.vector(new object[] { Symbol.intern(null, "nornerio.integrated-client.utils"), Keyword.intern(null, "as"), Symbol.intern(null, "utils") }));
		}
		finally {
			Var.popThreadBindings();
		}
	}
	public override bool HasArity(int n) {
		switch (n) {
		case 0:
			return true;
		}
		return false;
	}
}

public class LibraryRegistrar : AFunction {
	internal static Var DerefFn = RT.var("clojure.core", "deref");
	internal static Var CommuteFn = RT.var("clojure.core", "commute");
	internal static Var ConjFn = RT.var("clojure.core", "conj");
	public override object invoke() {
		// commute only works inside a transaction, which is why Evaluate runs this object through
		// LockingTransaction.runInTransaction; conj adds the namespace symbol to the set held in
		// *loaded-libs*.
		return ((IFn)CommuteFn.getRawRoot()).invoke(((IFn)DerefFn.getRawRoot()).invoke(RT.var("clojure.core",
		"*loaded-libs*")), ConjFn.getRawRoot(), Symbol.intern(null,
		"nornerio.integrated-client.design.sync-event-after-auth"));
	}
	public override bool HasArity(int n) {
		switch (n) {
		case 0:
			return true;
		}
		return false;
	}
}

namespace nornerio.integrated_client
{
	public static class design_expr_15 {
		public static void Evaluate() {
		((IFn)( RT.var("clojure.core", "in-ns").getRawRoot()))
		.invoke(Symbol.intern(null, "nornerio.integrated-client.design.sync-event-after-auth"));
		((IFn)(new NamespaceLoader()))
		.invoke();
		// Both operands are constant, differing symbols, so the registration step always runs.
		if (!Symbol.intern(null,
		"nornerio.integrated-client.design.sync-event-after-auth").Equals(Symbol.intern(null, "clojure.core"))) {
		LockingTransaction.runInTransaction((IFn)(new LibraryRegistrar()));
		}
		}
	}
}
