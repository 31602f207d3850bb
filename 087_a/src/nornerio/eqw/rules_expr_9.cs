/*
 * Binds the var ->multiplier-config in nornerio.eqw.rules to a MultiplierConfigBuilder, with a
 * five-parameter arglist [bid give-up boss-win challenger-win multiplier], a doc string and source
 * position metadata; the next step is empty.
 */
namespace nornerio.eqw
{
    public static class rules_expr_9
    {
        public static void eval()
        {
            global::clojure.lang.Var V = global::clojure.lang.RT.var("nornerio.eqw.rules", "->multiplier-config");
            // The bound function keeps bid as given and multiplies every value of the give-up,
            // boss-win and challenger-win maps by multiplier. It reads update-map-vals at call
            // time.
            V.bindRoot(new global::MultiplierConfigBuilder());
            V.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create((System.Collections.IList)((object)(new object[]{(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "bid"), global::clojure.lang.Symbol.intern(null, "give-up"), global::clojure.lang.Symbol.intern(null, "boss-win"), global::clojure.lang.Symbol.intern(null, "challenger-win"), global::clojure.lang.Symbol.intern(null, "multiplier"))}))), global::clojure.lang.Keyword.intern(null, "doc"), "构造翻倍配置。", global::clojure.lang.Keyword.intern(null, "source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "start-line"), 63, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 69, global::clojure.lang.Keyword.intern(null, "end-column"), 77), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 63, global::clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/rules.cljc"));
        }
    }
    /// <summary>
    /// Empty eval that Initialize calls between rules_expr_9 and rules_expr_11.
    /// </summary>
    public static class rules_expr_10
    {
        public static void eval()
        {
        }
    }
}
