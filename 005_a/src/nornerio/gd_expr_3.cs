/*
 * Runs the namespace header for nornerio.gd.robot. It switches into the namespace with in-ns,
 * replaces the namespace metadata with a :doc map, refers clojure.core and requires the libraries
 * through CoreRequireFn. It then records the namespace in *loaded-libs* inside a transaction, and
 * RobotLoader calls Run before any other robot step.
 */
namespace nornerio
{
    public static class gd_expr_3
    {
        /// <summary>
        /// Order matters: Namespace.find can only return the namespace after in-ns has created it,
        /// and CoreRequireFn adds its refers and aliases to the namespace just entered.
        /// </summary>
        public static void Run()
        {
            ((clojure.lang.IFn)(object)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke((object)(clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.gd.robot")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {
                clojure.lang.Keyword.intern((string)null, "doc"), "机器人代打的逻辑"
            })));
            ((clojure.lang.AReference)clojure.lang.Namespace.find((clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.gd.robot")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {
                clojure.lang.Keyword.intern((string)null, "doc"), "机器人代打的逻辑"
            })))).resetMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {
                clojure.lang.Keyword.intern((string)null, "doc"), "机器人代打的逻辑"
            }));
            ((clojure.lang.IFn)(object)new CoreRequireFn()).invoke();
            // The namespace is added to *loaded-libs* only when its symbol differs from
            // clojure.core.
            if (!((clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.gd.robot")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {
                clojure.lang.Keyword.intern((string)null, "doc"), "机器人代打的逻辑"
            }))).Equals((object)clojure.lang.Symbol.intern((string)null, "clojure.core")))
            {
                // runInTransaction supplies the transaction that commute inside LoadedLibsUpdate
                // needs; outside a transaction commute throws.
                clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new LoadedLibsUpdate());
            }
        }
    }
}
