/*
 * Binds a new ApplyRewards instance as the root of nornerio.prop.effect.impl/merge-items and
 * describes it with metadata: one argument list of four parameters (context, user, items, stores),
 * a doc string and the source path.
 */
namespace nornerio.prop.effect {
	using RT = clojure.lang.RT;
	using Var = clojure.lang.Var;
	using Keyword = clojure.lang.Keyword;

    /// <summary>
    /// Binds merge-items, which the :user/items transform calls with the user's existing items.
    /// </summary>
    public static class impl_expr_8 {
        public static void eval(){
            Var local_var = global::clojure.lang.RT.var("nornerio.prop.effect.impl", "merge-items");
            local_var.bindRoot(new global::ApplyRewards());
            // PersistentList.create wraps the single vector, so :arglists becomes ([context user
            // items stores]); adding another vector there would advertise a second arity.
            object local_meta = clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "context"), clojure.lang.Symbol.intern((string)null, "user"), clojure.lang.Symbol.intern((string)null, "items"), clojure.lang.Symbol.intern((string)null, "stores")})}), (object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"将 stores 叠加到用户已有的奖项上", (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/effect/impl.cljc");
            local_var.setMeta((clojure.lang.IPersistentMap)local_meta);
        }
    }
}
