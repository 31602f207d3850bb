/*
 * Enters the card namespace, loads its libraries, then records it in *loaded-libs* inside a
 * transaction; the clojure.core check never matches this fixed name.
 */
using System;
using clojure.lang;

namespace nornerio.integrated_client {
public static class design_expr_2 {
public static void eval() {
RT.var("clojure.core", "in-ns").invoke(Symbol.intern(null, "nornerio.integrated-client.design.game.card"));
new NamespaceLoader()
.invoke();
Object namespaceName = Symbol.intern(null, "nornerio.integrated-client.design.game.card");
if (Object.Equals(namespaceName, Symbol.intern(null, "clojure.core"))) {
return;
}
LockingTransaction.runInTransaction(new LoadedLibsRegistrar());
}
}
}
