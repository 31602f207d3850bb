/*
 * Binds the tx-type Var in nornerio.prop.effect.impl to a TxTypeDispatch instance and attaches
 * arglists, doc and file metadata.
 */
namespace nornerio.prop.effect {
	using RT = clojure.lang.RT;
	using Var = clojure.lang.Var;
	using Keyword = clojure.lang.Keyword;

    /// <summary>
    /// Binds tx-type, which db-effect groups transactions by.
    /// </summary>
    public static class impl_expr_12 {
        public static void eval(){
            Var local_var = global::clojure.lang.RT.var("nornerio.prop.effect.impl", "tx-type");
            // bindRoot replaces the root for every thread without its own binding, so running eval
            // again installs a fresh TxTypeDispatch.
            local_var.bindRoot(new global::TxTypeDispatch());
            // The arglists metadata [tx] shows one transaction per call; the doc string says that
            // user data is told apart from other transactions.
            object local_meta = clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "tx")})}), (object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"区分用户数据与其他事务", (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/effect/impl.cljc");
            // setMeta replaces the Var's metadata with this map.
            local_var.setMeta((clojure.lang.IPersistentMap)local_meta);
        }
    }
}
