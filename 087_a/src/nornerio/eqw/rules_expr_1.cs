/*
 * Binds the var update-map-vals in nornerio.eqw.rules to a MapValuesUpdater and marks it private,
 * with an [m f] arglist, a doc string and its source position.
 */
namespace nornerio.eqw
{
    public static class rules_expr_1
    {
        public static void eval()
        {
            global::clojure.lang.Var V = global::clojure.lang.RT.var("nornerio.eqw.rules", "update-map-vals");
            // Initialize binds this before rules_expr_2 and rules_expr_9 run. The function objects
            // they bind fetch this root on every call.
            V.bindRoot(new global::MapValuesUpdater());
            // :private limits symbol resolution from other namespaces, but DigMultiplierConfigFn
            // and MultiplierConfigBuilder reach the var through RT.var directly.
            V.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "private"), global::Magic.Constants.True, global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create((System.Collections.IList)((object)(new object[]{(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "m"), global::clojure.lang.Symbol.intern(null, "f"))}))), global::clojure.lang.Keyword.intern(null, "doc"), "更新 map 的所有 value\n   说明：cljr 平台的 clojure 版本较低，没有 update-vals 函数，这里使用本函数代替", global::clojure.lang.Keyword.intern(null, "source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "start-line"), 8, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 12, global::clojure.lang.Keyword.intern(null, "end-column"), 44), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 8, global::clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/rules.cljc"));
        }
    }
}
