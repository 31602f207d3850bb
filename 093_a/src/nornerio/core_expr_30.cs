/*
 * Makes nornerio.event the current namespace, replaces that namespace's metadata with a map
 * holding only the doc string, runs LibraryRequirer, and then runs LoadedLibsRegistrar inside a
 * transaction. in-ns must come first, since it creates the namespace that Namespace.find looks up.
 * find yields null for a namespace that does not exist.
 */
using System;

namespace nornerio {
    /// <summary>
    /// Namespace setup: enter nornerio.event, set its doc metadata, run the requirer, then record
    /// the library as loaded.
    /// </summary>
    public static class core_expr_30 {
        public static void Evaluate() {
			((clojure.lang.IFn)(object)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke((clojure.lang.Symbol)(object)clojure.lang.Symbol.intern(default(string),"nornerio.event").withMeta(clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern(default(string),"doc"), (object)"适用于客户端的单机版事件框架")));
			((clojure.lang.AReference)(clojure.lang.Namespace)clojure.lang.Namespace.find((clojure.lang.Symbol)(object)clojure.lang.Symbol.intern(default(string),"nornerio.event").withMeta(clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern(default(string),"doc"), (object)"适用于客户端的单机版事件框架")))).resetMeta(clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern(default(string),"doc"), (object)"适用于客户端的单机版事件框架"));
			((clojure.lang.IFn)(object)new LibraryRequirer()).invoke();
			// Symbol equality compares namespace and name, not metadata, and these two names
			// differ. The condition therefore always holds, and the registrar always runs.
			if(!clojure.lang.Symbol.intern(default(string),"nornerio.event").withMeta(clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern(default(string),"doc"), (object)"适用于客户端的单机版事件框架")).Equals(clojure.lang.Symbol.intern(default(string),"clojure.core"))) {
				// runInTransaction runs the registrar's body inside an STM transaction rather than
				// directly.
				clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new LoadedLibsRegistrar());
			}
		}
    }
}
