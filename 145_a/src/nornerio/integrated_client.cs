/*
 * Sets up the basic-ws namespace at load time. eval switches the current namespace, then refers
 * clojure.core and requires the dependency namespaces with their aliases and referred names. Last,
 * it adds the namespace symbol to *loaded-libs* so that require treats it as already loaded.
 */
using System;
using clojure.lang;

public class RequireNamespaces : AFunction {

    internal static readonly Var ReferVar = RT.var("clojure.core", "refer");

    internal static readonly Var RequireVar = RT.var("clojure.core", "require");

    public override object invoke() {
        // An empty binding frame is pushed here. The finally block pops it, so the frame is
        // removed even if refer or require throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            // Each vector is one libspec: namespace, then :refer with names or :as with an alias.
            return ((IFn)RequireVar.getRawRoot()).invoke(
                RT.vector(Symbol.intern(null, "zalnotia.fun-map"), Keyword.intern(null, "refer"), RT.vector(Symbol.intern(null, "fnk"))),
                RT.vector(Symbol.intern(null, "nornerio.data-sync.event"), Keyword.intern(null, "as"), Symbol.intern(null, "e")),
                RT.vector(Symbol.intern(null, "nornerio.data-sync.sync-source.basic-ws.handle-event"), Keyword.intern(null, "refer"), RT.vector(Symbol.intern(null, "handle-server-data"))),
                RT.vector(Symbol.intern(null, "nornerio.data-sync.sync-source.basic-ws.subscription"), Keyword.intern(null, "as"), Symbol.intern(null, "sub")));
        } finally {
            Var.popThreadBindings();
        }
    }

    public override bool HasArity(int arity) {
        return arity == 0;
    }
}

public class RegisterLoadedLib : AFunction {

    internal static readonly Var CommuteVar = RT.var("clojure.core", "commute");

    internal static readonly Var ConjVar = RT.var("clojure.core", "conj");

    internal static readonly Var DerefVar = RT.var("clojure.core", "deref");

    public override object invoke() {
        // Deref of the *loaded-libs* var yields the ref that commute conjoins onto. commute only
        // works inside a transaction, which is why eval runs this through runInTransaction.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.data-sync.sync-source.basic-ws"));
    }

    public override bool HasArity(int arity) {
        return arity == 0;
    }
}

namespace nornerio{
public static class integrated_client_expr_12 {

	public static void eval() {
		{
			((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.data-sync.sync-source.basic-ws"));
			new RequireNamespaces().invoke();
			if (!Symbol.intern(null, "nornerio.data-sync.sync-source.basic-ws").Equals(Symbol.intern(null, "clojure.core"))) {
				LockingTransaction.runInTransaction(new RegisterLoadedLib());
			}
		}
	}
}
}
