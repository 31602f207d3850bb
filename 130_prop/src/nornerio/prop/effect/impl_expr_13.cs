/*
 * Puts a new UserEffectGrouper instance in the root of the var
 * nornerio.prop.effect.impl/db-effect, then gives that var metadata: one argument list [txs], a
 * doc string and the source file path.
 */
namespace nornerio.prop.effect {
	using RT = clojure.lang.RT;
	using Var = clojure.lang.Var;
	using Keyword = clojure.lang.Keyword;

    /// <summary>
    /// Binds db-effect, applied by user-effect to the joined :db value.
    /// </summary>
    public static class impl_expr_13 {
        public static void eval(){
            // RT.var interns the var and creates the namespace if needed, so eval works before the
            // Clojure namespace itself has been loaded.
            Var local_var = global::clojure.lang.RT.var("nornerio.prop.effect.impl", "db-effect");
            local_var.bindRoot(new global::UserEffectGrouper());
            object local_meta = clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "txs")})}), (object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"合并同一批用户数据，生成数据库事务", (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/effect/impl.cljc");
            local_var.setMeta((clojure.lang.IPersistentMap)local_meta);
        }
    }
}
