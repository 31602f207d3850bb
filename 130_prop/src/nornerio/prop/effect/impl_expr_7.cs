/*
 * Stores a new MakeItem instance as the root of nornerio.prop.effect.impl/init-item, then sets
 * metadata naming three parameters, username, now and id, along with a doc string and the source
 * file path.
 */
namespace nornerio.prop.effect {
	using RT = clojure.lang.RT;
	using Var = clojure.lang.Var;
	using Keyword = clojure.lang.Keyword;

    /// <summary>
    /// Binds init-item, the constructor StoreReducer calls for a store that has no existing item yet.
    /// </summary>
    public static class impl_expr_7 {
        public static void eval(){
            Var local_var = global::clojure.lang.RT.var("nornerio.prop.effect.impl", "init-item");
            local_var.bindRoot(new global::MakeItem());
            object local_meta = clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "username"), clojure.lang.Symbol.intern((string)null, "now"), clojure.lang.Symbol.intern((string)null, "id")})}), (object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"创建新的奖项", (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/effect/impl.cljc");
            // setMeta replaces the var's whole metadata map and keeps only its name and namespace,
            // so earlier metadata such as a previous :doc is dropped rather than merged.
            local_var.setMeta((clojure.lang.IPersistentMap)local_meta);
        }
    }
}
