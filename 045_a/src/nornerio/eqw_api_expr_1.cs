/*
 * Creates and enters the nornerio.eqw namespace and attaches its doc metadata. It then runs
 * NamespaceLoader, followed by LoadedLibsRegistrar inside an STM transaction.
 */
using clojure.lang;

namespace nornerio
{
    public static class eqw_api_expr_1
    {
        static public void eval()
        {
            IPersistentMap namespaceMeta = RT.mapUniqueKeys((object)Keyword.intern(null, "doc"), (object)"二七王类型游戏逻辑实现");
            Symbol namespaceName = (Symbol)((IObj)(Symbol.intern(null, "nornerio.eqw"))).withMeta(namespaceMeta);
            ((IFn)(RT.var("clojure.core", "in-ns").getRawRoot())).invoke(namespaceName);
            // Namespace.find only succeeds because in-ns has just created the namespace; without
            // that call it returns null and resetMeta throws.
            Namespace.find(namespaceName).resetMeta(namespaceMeta);
            new NamespaceLoader().invoke();
            if (!namespaceName.Equals(Symbol.intern(null, "clojure.core")))
            {
                LockingTransaction.runInTransaction(new LoadedLibsRegistrar());
            }
        }
    }
}
