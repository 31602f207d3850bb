/*
 * Makes a UserEffectsForUsers instance the root value of nornerio.prop.effect.impl/update-user and
 * attaches metadata declaring the argument list [context users], a doc string and the source file.
 */
namespace nornerio.prop.effect {
	using RT = clojure.lang.RT;
	using Var = clojure.lang.Var;
	using Keyword = clojure.lang.Keyword;

    /// <summary>
    /// Binds update-user, which the reward handlers of nornerio.prop.effect call with the users a reward touches.
    /// </summary>
    public static class impl_expr_15 {
        public static void eval(){
            Var local_var = global::clojure.lang.RT.var("nornerio.prop.effect.impl", "update-user");
            // bindRoot replaces the root seen by every thread that has no dynamic binding of the
            // var, and running eval a second time installs another fresh instance in its place.
            local_var.bindRoot(new global::UserEffectsForUsers());
            object local_meta = clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "context"), clojure.lang.Symbol.intern((string)null, "users")})}), (object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"计算多个用户数据的效果并合并", (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/effect/impl.cljc");
            local_var.setMeta((clojure.lang.IPersistentMap)local_meta);
        }
    }
}
