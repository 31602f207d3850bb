/*
 * Sets up a Clojure namespace at load time. eval switches the current namespace with
 * clojure.core/in-ns, invokes a NamespaceLoader, then runs a LibraryRegistrar inside an STM
 * transaction. in-ns runs first, so the later calls run with that namespace current.
 */
using System;
using clojure.lang;

namespace nornerio {
    namespace integrated_client {
        /// <summary>
        /// Initialization code for namespace: "nornerio.integrated-client.design.sync-event-after-auth"
        /// </summary>
            public static class
            design_expr_17
            {
                /// <summary>
                /// Initializes namespace: "nornerio.integrated-client.design.sync-event-after-auth"
                /// </summary>
                public static void
                    eval() {
                    ((IFn) ((object) RT.var("clojure.core", "in-ns").getRawRoot())).invoke(Symbol.intern(null, "nornerio.integrated-client.design.sync-event-after-auth"));
                    ((IFn) new NamespaceLoader()).invoke();
                    object result;
                    // Symbols are equal only when their namespace and name match; these names
                    // differ, so this branch is always taken.
                    if (!Symbol.intern(null, "nornerio.integrated-client.design.sync-event-after-auth").Equals(Symbol.intern(null, "clojure.core"))) {
                        // runInTransaction runs the registrar inside a Clojure STM transaction, so
                        // any ref changes it makes commit together or retry as one.
                        LockingTransaction.runInTransaction((IFn) new LibraryRegistrar());
                        result = null;
                    } else {
                        result = null;
                    }
                }
            }
    }
}
