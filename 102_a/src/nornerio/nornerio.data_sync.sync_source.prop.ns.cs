/*
 * Loads the nornerio.data-sync.sync-source.prop namespace by running a fixed list of eval steps in
 * order. The first step enters the namespace with in-ns, refers clojure.core, requires
 * nornerio.data-sync.event as e and fnk from zalnotia.fun-map, then records the namespace in
 * *loaded-libs* inside a transaction. The numbered steps that follow run after that setup, one
 * after another.
 */
using clojure.lang;

public static class SyncSourceBootstrap {
	/// <summary>
	/// Order matters: integrated_client_expr_14 runs first so the namespace is current and its
	/// requirements are loaded before the numbered steps run, and those steps then run in ascending
	/// order.
	/// </summary>
	public static void Initialize() {
		nornerio.integrated_client_expr_14.eval();
		nornerio.data_sync.sync_source.prop_expr_0.eval();
		nornerio.data_sync.sync_source.prop_expr_1.eval();
		nornerio.data_sync.sync_source.prop_expr_2.eval();
		nornerio.data_sync.sync_source.prop_expr_3.eval();
		nornerio.data_sync.sync_source.prop_expr_4.eval();
		nornerio.data_sync.sync_source.prop_expr_5.eval();
		nornerio.data_sync.sync_source.prop_expr_6.eval();
		nornerio.data_sync.sync_source.prop_expr_7.eval();
		nornerio.data_sync.sync_source.prop_expr_8.eval();
		nornerio.data_sync.sync_source.prop_expr_9.eval();
		nornerio.data_sync.sync_source.prop_expr_10.eval();
		nornerio.data_sync.sync_source.prop_expr_11.eval();
		nornerio.data_sync.sync_source.prop_expr_12.eval();
		nornerio.data_sync.sync_source.prop_expr_13.eval();
		nornerio.data_sync.sync_source.prop_expr_14.eval();
		nornerio.data_sync.sync_source.prop_expr_15.eval();
		nornerio.data_sync.sync_source.prop_expr_16.eval();
		nornerio.data_sync.sync_source.prop_expr_17.eval();
		nornerio.data_sync.sync_source.prop_expr_18.eval();
		nornerio.data_sync.sync_source.prop_expr_19.eval();
		nornerio.data_sync.sync_source.prop_expr_20.eval();
		nornerio.data_sync.sync_source.prop_expr_21.eval();
	}
}

namespace nornerio {
	public static class integrated_client_expr_14 {
		/// <summary>
		/// in-ns creates the namespace if needed and makes it current.
		/// </summary>
		public static void eval() {
			((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.data-sync.sync-source.prop"));
			((IFn)new RequireEventNamespace()).invoke();
			// The two symbols compared are fixed and differ, so the registration transaction runs
			// on every call.
			if (!Symbol.intern(null, "nornerio.data-sync.sync-source.prop").Equals(Symbol.intern(null, "clojure.core"))) {
				// commute may only run inside a transaction, so the registration is wrapped in
				// runInTransaction.
				LockingTransaction.runInTransaction(new RegisterLoadedLib());
			}
		}
	}
}

/// <summary>
/// Refers clojure.core and loads the two namespaces this source depends on.
/// </summary>
public class RequireEventNamespace : AFunction {
	internal static Var ReferVar;
	internal static Var RequireVar;

	static RequireEventNamespace() {
		ReferVar = RT.var("clojure.core", "refer");
		RequireVar = RT.var("clojure.core", "require");
	}

	public RequireEventNamespace() {
	}

	public override object invoke() {
		// An empty binding frame is pushed and popped in the finally block, so thread bindings
		// stay balanced even when require throws.
		Var.pushThreadBindings((Associative)PersistentArrayMap.EMPTY);
		try {
			((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
			// Aliases nornerio.data-sync.event as e and makes fnk from zalnotia.fun-map usable
			// unqualified.
			return ((IFn)RequireVar.getRawRoot())
				.invoke(RT.vector(new object[] { Symbol.intern(null, "nornerio.data-sync.event"), Keyword.intern(null, "as"), Symbol.intern(null, "e") }),
					RT.vector(new object[]
					{
						Symbol.intern(null, "zalnotia.fun-map"), Keyword.intern(null, "refer"), RT.vector(new object[] { Symbol.intern(null, "fnk") })
					}));
		} finally {
			Var.popThreadBindings();
		}
	}

	public override bool HasArity(int d) {
		if (d != 0) {
			return false;
		}

		return true;
	}
}

/// <summary>
/// Adds this namespace's symbol to the *loaded-libs* ref.
/// </summary>
public class RegisterLoadedLib : AFunction {
	internal static Var DerefVar;
	internal static Var CommuteVar;
	internal static Var ConjVar;

	static RegisterLoadedLib() {
		DerefVar = RT.var("clojure.core", "deref");
		CommuteVar = RT.var("clojure.core", "commute");
		ConjVar = RT.var("clojure.core", "conj");
	}

	public RegisterLoadedLib() {
	}

	public override object invoke() {
		// deref of the *loaded-libs* var yields the ref itself, and commute applies conj to it, so
		// adding the same symbol again leaves the set unchanged.
		return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.data-sync.sync-source.prop"));
	}

	public override bool HasArity(int d) {
		if (d != 0) {
			return false;
		}

		return true;
	}
}
