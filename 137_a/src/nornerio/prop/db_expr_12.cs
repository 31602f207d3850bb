/*
 * Installs the entity-type function as the root value of a var in the nornerio.prop.db namespace
 * and attaches documentation metadata, so code that looks the var up by name gets this function.
 */
namespace nornerio.prop
{
    
    /// <summary>
    /// 判断实体数据类型
    /// </summary>
    public static class db_expr_12
    {
        /// <summary>
        /// Binds nornerio.prop.db/entity-type to an EntityTypeFn instance, which TransactDispatch
        /// resolves by name on every call.
        /// </summary>
        public static void eval()
        {
            // RT.var creates the var when missing and returns the same var on later calls, so
            // rerunning eval rebinds it in place.
            clojure.lang.Var var1 = clojure.lang.RT.var("nornerio.prop.db", "entity-type");
            var1.bindRoot(new EntityTypeFn());
            // setMeta swaps in this whole map, so any metadata the var carried before is dropped;
            // the arglists entry names one parameter.
            var1.setMeta((clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((System.String) null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList) new object[]{(clojure.lang.APersistentVector) clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((System.String) null, "entity")})}), clojure.lang.Keyword.intern((System.String) null, "doc"), "判断实体数据类型", clojure.lang.Keyword.intern((System.String) null, "source-span"), (clojure.lang.APersistentMap) ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((System.String) null, "start-line"), 108, clojure.lang.Keyword.intern((System.String) null, "start-column"), 2, clojure.lang.Keyword.intern((System.String) null, "end-line"), 118, clojure.lang.Keyword.intern((System.String) null, "end-column"), 50})), clojure.lang.Keyword.intern((System.String) null, "column"), 2, clojure.lang.Keyword.intern((System.String) null, "line"), 108, clojure.lang.Keyword.intern((System.String) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc"})));
        }
    }
}
