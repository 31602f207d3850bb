/*
 * core_expr_129.eval binds a RaiseWindowCloser as the root of nornerio.eqw.core/close-raise-window
 * and attaches its metadata. core_expr_130.eval has an empty body and changes nothing.
 */
namespace nornerio.eqw
{
    public static class core_expr_129
    {
        public static void eval()
        {
            {
                clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.eqw.core", "close-raise-window");
                // A repeated eval puts a new instance in place of the old one; because
                // RaiseWindowCloser keeps no fields, repeated runs behave the same.
                fnVar.bindRoot(new RaiseWindowCloser());
                // The arglist shows a single state map destructured only for raise-config, which
                // matches the one :raise-config lookup RaiseWindowCloser makes. A doc string and
                // the source position complete the map.
                fnVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "raise-config")}), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "state")})})}), clojure.lang.Keyword.intern(null, "doc"), "关闭所有人的加注窗口并计算最终倍数写入 summary。", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), 2023, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 2029, clojure.lang.Keyword.intern(null, "end-column"), 30}), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 2023, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc" }));
            }
        }
    }

    public static class core_expr_130
    {
        /// <summary>
        /// Has an empty body, so calling it does nothing.
        /// </summary>
        public static void eval()
        {
        }
    }
}
