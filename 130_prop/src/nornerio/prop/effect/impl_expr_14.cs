/*
 * Binds a new BuildDbEffects instance as the root of nornerio.prop.effect.impl/user-effect and
 * records metadata for it: the argument list [context user], a doc string and the source file.
 */
namespace nornerio.prop.effect {
	using RT = clojure.lang.RT;
	using Var = clojure.lang.Var;
	using Keyword = clojure.lang.Keyword;

    /// <summary>
    /// Binds user-effect, which runs transform over every entry of one user map.
    /// </summary>
    public static class impl_expr_14 {
        public static void eval(){
            Var local_var = global::clojure.lang.RT.var("nornerio.prop.effect.impl", "user-effect");
            local_var.bindRoot(new global::BuildDbEffects());
            // The :arglists entry only documents the call shape for doc tools; nothing here checks
            // that callers pass exactly two arguments, context then user.
            object local_meta = clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "context"), clojure.lang.Symbol.intern((string)null, "user")})}), (object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"计算单个用户数据的效果", (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/effect/impl.cljc");
            local_var.setMeta((clojure.lang.IPersistentMap)local_meta);
        }
    }
}
