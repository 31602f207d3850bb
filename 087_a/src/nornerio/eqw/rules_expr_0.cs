/*
 * Defines the var dig-combi->multplier in nornerio.eqw.rules as a constant map from combination
 * descriptors to base multipliers, then attaches metadata recording its source position and file.
 */
namespace nornerio.eqw
{
    /// <summary>
    /// Its eval is run by RulesBootstrap.Initialize right after eqw_expr_7.
    /// </summary>
    public static class rules_expr_0
    {
        public static void eval()
        {
            global::clojure.lang.Var V = global::clojure.lang.RT.var("nornerio.eqw.rules", "dig-combi->multplier");
            // The keys are one-entry maps {:combi-type ...}, so a lookup needs an equal map:
            // {:combi-type :single} gives 1, :pair-flush gives 2 and :tractor gives 4.
            // DigMultiplierConfigFn scales these values.
            V.bindRoot(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "combi-type"), global::clojure.lang.Keyword.intern(null, "single")), 1L, global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "combi-type"), global::clojure.lang.Keyword.intern(null, "pair-flush")), 2L, global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "combi-type"), global::clojure.lang.Keyword.intern(null, "tractor")), 4L));
            V.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "start-line"), 3, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 6, global::clojure.lang.Keyword.intern(null, "end-column"), 30), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 3, global::clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/rules.cljc"));
        }
    }
}
