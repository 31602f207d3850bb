/*
 * Switches the current namespace to norsavel.big-two-api and binds its vars: the BTGame record's
 * factories ->BTGame and map->BTGame, and bt-game. integrated_client_expr_31 runs in-ns, invokes
 * ReferRequireFunction, and then runs RefUpdateFunction inside a transaction unless the namespace
 * is clojure.core. big_two_api_expr_1 imports the record class before binding its two factories,
 * and big_two_api_expr_2 binds bt-game. Nothing takes effect until each eval is called.
 */
using System.Collections;
using clojure.lang;

namespace nornerio
{
    public static class integrated_client_expr_31
    {
        public static void eval()
        {
            Symbol nsName = Symbol.intern(null, "norsavel.big-two-api");
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(nsName);
            ((IFn)new ReferRequireFunction()).invoke();
            if (!nsName.Equals(Symbol.intern(null, "clojure.core")))
            {
                // runInTransaction gives the ref updates of RefUpdateFunction an STM transaction,
                // so they commit together or are retried.
                LockingTransaction.runInTransaction(new RefUpdateFunction());
            }
        }
    }
}

namespace norsavel
{
    /// <summary>(defrecord BTGame [state properties] game/Game ...): the factories of the record.</summary>
    public static class big_two_api_expr_1
    {
        public static void eval()
        {
            // The import makes BTGame resolvable by its short name in the current namespace, which
            // is the one in-ns set when integrated_client_expr_31 ran first.
            Compiler.CurrentNamespace.importClass(typeof(norsavel.big_two_api.BTGame));
            Var positional = RT.var("norsavel.big-two-api", "->BTGame");
            positional.bindRoot(new BTGameConstructor());
            positional.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "properties")) }), Keyword.intern(null, "doc"), "Positional factory function for class norsavel.big_two_api.BTGame."));
            Var fromMap = RT.var("norsavel.big-two-api", "map->BTGame");
            fromMap.bindRoot(new BTGameFromMapFunction());
            fromMap.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(Symbol.intern(null, "m")) }), Keyword.intern(null, "doc"), "Factory function for class norsavel.big_two_api.BTGame, taking a map of keywords to field values."));
        }
    }

    public static class big_two_api_expr_2
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two-api", "bt-game");
            v.bindRoot(new BTGameFactory());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "properties")) }), Keyword.intern(null, "doc"), "Returns the game-protocols game of the big two `state` with its `properties`."));
        }
    }
}
