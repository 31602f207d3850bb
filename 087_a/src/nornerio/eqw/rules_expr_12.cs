/*
 * Binds the var ->raise-rules in nornerio.eqw.rules to a RaiseRulesBuilder, with arglist
 * [raise-config], a doc string and source position metadata; the second class holds the next step,
 * whose eval does nothing.
 */
namespace nornerio.eqw
{
    public static class rules_expr_12
    {
        public static void eval()
        {
            global::clojure.lang.Var V = global::clojure.lang.RT.var("nornerio.eqw.rules", "->raise-rules");
            // Callers of the bound function receive nil for a nil or false config and a two-key
            // map otherwise.
            V.bindRoot(new global::RaiseRulesBuilder());
            V.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create((System.Collections.IList)((object)(new object[]{(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "raise-config"))}))), global::clojure.lang.Keyword.intern(null, "doc"), "将 raise 简单规则转为运行时规则字段。无 raise 配置时返回 nil。", global::clojure.lang.Keyword.intern(null, "source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "start-line"), 93, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 98, global::clojure.lang.Keyword.intern(null, "end-column"), 81), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 93, global::clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/rules.cljc"));
        }
    }
    /// <summary>
    /// Its eval is empty, but Initialize still calls it in sequence between rules_expr_12 and
    /// rules_expr_14.
    /// </summary>
    public static class rules_expr_13
    {
        public static void eval()
        {
        }
    }
}
