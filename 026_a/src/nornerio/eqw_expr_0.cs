/*
 * Enters the nornerio.eqw.bidding namespace and gives it a doc map. It then runs the
 * NamespaceLoader step, and after that runs LibsLoadedUpdater inside an STM transaction.
 */
using System;
using Magic;
namespace nornerio {
    public static class eqw_expr_0 {
        /// <summary>
        /// in-ns must run first because it creates the namespace if needed; that way Namespace.find
        /// on the next line returns the namespace and resetMeta has a target.
        /// </summary>
        public static void Evaluate () {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot ()).invoke (((clojure.lang.IObj)clojure.lang.Symbol.intern (null, "nornerio.eqw.bidding")).withMeta ((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "doc"), "叫分阶段的相关代码"))));
            ((clojure.lang.AReference)clojure.lang.Namespace.find ((clojure.lang.Symbol)((clojure.lang.IObj)clojure.lang.Symbol.intern (null, "nornerio.eqw.bidding")).withMeta ((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "doc"), "叫分阶段的相关代码"))))).resetMeta ((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "doc"), "叫分阶段的相关代码")));
            ((clojure.lang.IFn)new NamespaceLoader ()).invoke ();
            // Symbol equality ignores metadata and these names differ, so the transaction runs on
            // every evaluation.
            if (!((clojure.lang.Symbol)((clojure.lang.IObj)clojure.lang.Symbol.intern (null, "nornerio.eqw.bidding")).withMeta ((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "doc"), "叫分阶段的相关代码")))).Equals (clojure.lang.Symbol.intern (null, "clojure.core"))) {
                clojure.lang.LockingTransaction.runInTransaction (new LibsLoadedUpdater ());
            }
        }
    }
}
