/*
 * Creates and enters the namespace with a doc string, loads its referrals, and records it as a
 * loaded lib. ClientInitializer runs this before any var binding step.
 */
using clojure.lang;

namespace nornerio.integrated_client
{
    public static class design_expr_15
    {
        public static void eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke((Symbol)((IObj)Symbol.intern((string)null, "nornerio.integrated-client.design.sync-basic-data-after-auth")).withMeta((IPersistentMap)((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "doc"), "C#域授权后，更新auth数据，同步倍场列表等基础数据" }))));
            // Namespace.find returns null for an unknown namespace, so this must follow in-ns,
            // which creates it. resetMeta then stores the doc map on the namespace.
            Namespace.find((Symbol)((IObj)Symbol.intern((string)null, "nornerio.integrated-client.design.sync-basic-data-after-auth")).withMeta((IPersistentMap)((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "doc"), "C#域授权后，更新auth数据，同步倍场列表等基础数据" })))).resetMeta((IPersistentMap)((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "doc"), "C#域授权后，更新auth数据，同步倍场列表等基础数据" })));
            new FunMapLoader().invoke();
            {
                // The two symbols differ, so registration always runs. It goes through a
                // transaction because the registrar uses commute.
                if (!Symbol.intern((string)null, "nornerio.integrated-client.design.sync-basic-data-after-auth").Equals(Symbol.intern((string)null, "clojure.core")))
                {
                    LockingTransaction.runInTransaction(new LoadedLibsRegistrar());
                }
            }
        }
    }
}
