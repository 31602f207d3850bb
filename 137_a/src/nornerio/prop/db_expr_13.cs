/*
 * Defines the transact multimethod var in nornerio.prop.db. It sets the var's doc metadata and,
 * unless the var already holds a MultiFn, binds a new MultiFn whose dispatch function is a
 * TransactDispatch instance.
 */
namespace nornerio.prop
{
    
    /// <summary>
    /// 根据要更新的实体数据类型，计算出变更后的 db
    /// </summary>
    public static class db_expr_13
    {
        /// <summary>
        /// The guard makes eval repeatable: a later run keeps the existing MultiFn, so methods
        /// already registered on it are not lost.
        /// </summary>
        public static void eval()
        {
            clojure.lang.Var var1 = clojure.lang.RT.var("nornerio.prop.db", "transact");

            // Metadata is set before the guard, so the doc is refreshed even when an existing
            // multimethod is kept.
            var1.setMeta((clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((System.String) null, "doc"), "根据要更新的实体数据类型，计算出变更后的 db", clojure.lang.Keyword.intern((System.String) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc"})));

            if (!(var1.hasRoot() && var1.deref() is clojure.lang.MultiFn))
            {
                clojure.lang.Var transactVar = clojure.lang.RT.var("nornerio.prop.db", "transact");
                // The new MultiFn uses :default as its fallback dispatch value and the global
                // hierarchy for isa? matching. Its dispatch function receives the same three
                // arguments as transact.
                transactVar.bindRoot(new clojure.lang.MultiFn("transact", (clojure.lang.IFn) ((clojure.lang.IObj) new TransactDispatch()).withMeta((clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((System.String) null, "line"), 122, clojure.lang.Keyword.intern((System.String) null, "column"), 12, clojure.lang.Keyword.intern((System.String) null, "source-span"), (clojure.lang.APersistentMap) ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((System.String) null, "start-line"), 122, clojure.lang.Keyword.intern((System.String) null, "start-column"), 12, clojure.lang.Keyword.intern((System.String) null, "end-line"), 122, clojure.lang.Keyword.intern((System.String) null, "end-column"), 39}))}))), (object) clojure.lang.Keyword.intern((System.String) null, "default"), (clojure.lang.IRef) clojure.lang.RT.var("clojure.core", "global-hierarchy")));
                // After a fresh binding the metadata is set again with the same doc and file
                // entries.
                transactVar.setMeta((clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((System.String) null, "doc"), "根据要更新的实体数据类型，计算出变更后的 db", clojure.lang.Keyword.intern((System.String) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc"})));
            }
        }
    }
}
