/*
 * Sets up the move-timeline namespace. in-ns makes it current with a doc map, its metadata is
 * reset to that same map, and a CoreReferFunction is invoked. The namespace is then registered as
 * loaded inside a transaction unless its symbol equals clojure.core.
 */
using System;
using clojure.lang;

namespace nornerio.integrated_client.design.game.game_perform
{
    public static class eqw_moves_expr_0
    {
        /// <summary>
        /// in-ns has to run first, because the later Namespace.find needs the namespace it creates.
        /// If nothing is found, the cast yields null and the resetMeta call fails.
        /// </summary>
        public static void Run()
        {
            ((IFn)(RT.var("clojure.core", "in-ns").getRawRoot())).invoke((Symbol)(Symbol.intern(null, "nornerio.integrated-client.design.game.game-perform.move-timeline")).withMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "move-timeline multimethod 定义")));
            ((AReference)Namespace.find((Symbol)(Symbol.intern(null, "nornerio.integrated-client.design.game.game-perform.move-timeline")).withMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "move-timeline multimethod 定义")))).resetMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "move-timeline multimethod 定义"));
            ((IFn)new CoreReferFunction()).invoke();
            Object loadResult;
            // clojure.core is never added to *loaded-libs*. Only other namespaces are registered.
            if (!((Symbol)(Symbol.intern(null, "nornerio.integrated-client.design.game.game-perform.move-timeline")).withMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "move-timeline multimethod 定义"))).Equals(Symbol.intern(null, "clojure.core")))
            {
                // runInTransaction supplies the transaction that commute inside RegisterLoadedLib
                // requires.
                LockingTransaction.runInTransaction((IFn)new RegisterLoadedLib());
                loadResult = null;
            }
            else
            { loadResult = null; }
        }
    }
}
