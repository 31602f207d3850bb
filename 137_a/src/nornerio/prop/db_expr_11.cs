/*
 * Gives the var nornerio.prop.db/update-accumulated-store a root value and metadata, so callers
 * that resolve the var by name reach an IncrementUserField instance.
 */
namespace nornerio.prop
{
    
    /// <summary>
    /// 更新累积奖励事务函数实现
    /// </summary>
    public static class db_expr_11
    {
        /// <summary>
        /// Binds the var nornerio.prop.db/update-accumulated-store to an IncrementUserField
        /// instance and attaches its metadata, so callers resolving the var by name reach this
        /// function.
        /// </summary>
        public static void eval()
        {
            
            clojure.lang.Var var1 = clojure.lang.RT.var("nornerio.prop.db", "update-accumulated-store");
            // bindRoot overwrites any earlier root, so each run of eval installs a new
            // IncrementUserField instance.
            var1.bindRoot(new IncrementUserField());
            // The metadata records one arglist of four parameters (db, username, field, value), a
            // doc string and the source position. It describes the var and does not change how
            // calls to it behave.
            var1.setMeta((clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((System.String) null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList) new object[]{(clojure.lang.APersistentVector) clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((System.String) null, "db"), clojure.lang.Symbol.intern((System.String) null, "username"), clojure.lang.Symbol.intern((System.String) null, "field"), clojure.lang.Symbol.intern((System.String) null, "value")})}), clojure.lang.Keyword.intern((System.String) null, "doc"), "更新累积奖励事务函数实现", clojure.lang.Keyword.intern((System.String) null, "source-span"), (clojure.lang.APersistentMap) ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((System.String) null, "start-line"), 102, clojure.lang.Keyword.intern((System.String) null, "start-column"), 2, clojure.lang.Keyword.intern((System.String) null, "end-line"), 106, clojure.lang.Keyword.intern((System.String) null, "end-column"), 56})), clojure.lang.Keyword.intern((System.String) null, "column"), 2, clojure.lang.Keyword.intern((System.String) null, "line"), 102, clojure.lang.Keyword.intern((System.String) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc"})));
        }
    }
}
