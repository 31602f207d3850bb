/*
 * Runs four top-level forms of nornerio.eqw-api: the namespace setup, then the definitions of the
 * EqwGame factories, eqw-game and setup-game. Each definition binds a var's root to one function
 * object and then calls setMeta, which replaces the var's metadata with the arglists and doc given
 * here. The setup comes first, as the ns form does: in-ns makes nornerio.eqw-api current before
 * the requires run, and the namespace is then recorded as loaded.
 */
using clojure.lang;

namespace nornerio
{
    public static class integrated_client_expr_34
    {
        /// <summary>
        /// Enters nornerio.eqw-api, loads what it requires and records it as loaded.
        /// </summary>
        public static void eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.eqw-api"));
            ((IFn)new RequireReferFunction()).invoke();
            // LockingTransaction.runInTransaction gives the update a ref transaction to run in and
            // retries it on conflict.
            LockingTransaction.runInTransaction(new StateUpdateFunction());
        }
    }
    public static class eqw_api_expr_2
    {
        /// <summary>
        /// Binds the EqwGame record's factories.
        /// </summary>
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw-api", "->EqwGame");
            v.bindRoot(new StateGameFactory());
            // The arglists are metadata only; they document the positional arguments state and
            // properties and do not check calls.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "properties"))), Keyword.intern(null, "doc"), "Positional factory function for class nornerio.eqw_api.EqwGame."));
            Var m = RT.var("nornerio.eqw-api", "map->EqwGame");
            m.bindRoot(new GameFromMapFunction());
            m.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "m"))), Keyword.intern(null, "doc"), "Factory function for class nornerio.eqw_api.EqwGame, taking a map of keywords to field values."));
        }
    }
    public static class eqw_api_expr_3
    {
        /// <summary>
        /// Binds eqw-game, the Game of a state and its properties.
        /// </summary>
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw-api", "eqw-game");
            v.bindRoot(new StatePairGameFactory());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "properties")))));
        }
    }
    public static class eqw_api_expr_4
    {
        /// <summary>
        /// Binds setup-game, which builds and starts a game from its properties.
        /// </summary>
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw-api", "setup-game");
            v.bindRoot(new GameRuleConfigFunction());
            // The arglists describe one map argument destructured by :keys into game-type, rules,
            // rule-opts, simple-rules and shuffle?, with the whole map also bound as properties.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "game-type"), Symbol.intern(null, "rules"), Symbol.intern(null, "rule-opts"), Symbol.intern(null, "simple-rules"), Symbol.intern(null, "shuffle?")), Keyword.intern(null, "as"), Symbol.intern(null, "properties"))))));
        }
    }
}
