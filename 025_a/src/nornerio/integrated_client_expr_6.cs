/*
 * Sets up the namespace that the sse method belongs to. eval switches the current namespace and
 * runs NamespaceLoader, which refers clojure.core and requires the protocol namespace as p. It
 * then records the namespace in *loaded-libs* through LoadedLibsRegistrar inside a transaction.
 */
using System;
using clojure.lang;
public class NamespaceLoader : AFunction {
internal static Var ReferVar;
internal static Var RequireVar;

static NamespaceLoader() {
ReferVar = global::clojure.lang.RT.var("clojure.core", "refer");
RequireVar = global::clojure.lang.RT.var("clojure.core", "require");
}

public NamespaceLoader() {
}

public override object invoke() {
// The empty binding frame is popped in finally, so the thread's binding stack stays balanced even
// when require throws.
Var.pushThreadBindings(PersistentArrayMap.EMPTY);
try {
((IFn)ReferVar.getRawRoot()).invoke(global::clojure.lang.Symbol.intern((string) null, "clojure.core"));
return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(global::clojure.lang.Symbol.intern((string) null, "nornerio.data-sync.effect.protocol"), Keyword.intern((string) null, "as"), global::clojure.lang.Symbol.intern((string) null, "p")));
} finally {
Var.popThreadBindings();
}
}
public override bool HasArity(int am) {
if (am != 0) {
return false;
}
return true;
}

}
public class LoadedLibsRegistrar : AFunction {
internal static Var DerefVar;
internal static Var CommuteVar;
internal static Var ConjVar;

static LoadedLibsRegistrar() {
DerefVar = global::clojure.lang.RT.var("clojure.core", "deref");
CommuteVar = global::clojure.lang.RT.var("clojure.core", "commute");
ConjVar = global::clojure.lang.RT.var("clojure.core", "conj");
}

public LoadedLibsRegistrar() {
}

public override object invoke() {
// commute only works inside a transaction, which is why eval wraps this call in runInTransaction.
// Because conj adds to a set, loading again adds no duplicate entry.
return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(global::clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), global::clojure.lang.Symbol.intern((string) null, "nornerio.data-sync.effect.protocol.sse"));
}

public override bool HasArity(int am) {
if (am != 0) {
return false;
}
return true;
}

}
namespace nornerio
{
public static class integrated_client_expr_6
{
public static void eval()
{
((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern((string) null, "nornerio.data-sync.effect.protocol.sse"));
((IFn)new NamespaceLoader()).invoke();
// The two symbols differ, so registration runs on every call.
if (!Symbol.intern((string) null, "nornerio.data-sync.effect.protocol.sse").Equals(Symbol.intern((string) null, "clojure.core"))) {
LockingTransaction.runInTransaction(new LoadedLibsRegistrar());
}
}

}
}
