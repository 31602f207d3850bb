/*
 * Binds the var ->dig-multiplier-config in nornerio.eqw.rules to a DigMultiplierConfigFn, with
 * arglist [dig-multiplier], a doc string and source position metadata, followed by an empty step.
 */
namespace nornerio.eqw
{
    public static class rules_expr_2
    {
        public static void eval()
        {
            global::clojure.lang.Var V = global::clojure.lang.RT.var("nornerio.eqw.rules", "->dig-multiplier-config");
            // Binding only stores the instance. The dig-combi->multplier and update-map-vals roots
            // it uses are read on each call, and rules_expr_0 and rules_expr_1 have already set
            // them by this point in Initialize.
            V.bindRoot(new global::DigMultiplierConfigFn());
            V.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create((System.Collections.IList)((object)(new object[]{(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "dig-multiplier"))}))), global::clojure.lang.Keyword.intern(null, "doc"), "根据底分翻倍倍数计算底分翻倍配置。", global::clojure.lang.Keyword.intern(null, "source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "start-line"), 14, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 17, global::clojure.lang.Keyword.intern(null, "end-column"), 69), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 14, global::clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/rules.cljc"));
        }
    }
    /// <summary>
    /// Empty eval, still called by Initialize between rules_expr_2 and rules_expr_4.
    /// </summary>
    public static class rules_expr_3
    {
        public static void eval()
        {
        }
    }
}
