/*
 * Binds the var ->ndh-challenger-win-scores in nornerio.eqw.rules to an NdhChallengerScores, with
 * arglist [max-score], a doc string and source position metadata, followed by an empty step.
 */
namespace nornerio.eqw
{
    /// <summary>
    /// This is distinct from nornerio.eqw_expr_7, which lives in namespace nornerio and which
    /// Initialize runs first.
    /// </summary>
    public static class rules_expr_7
    {
        public static void eval()
        {
            global::clojure.lang.Var V = global::clojure.lang.RT.var("nornerio.eqw.rules", "->ndh-challenger-win-scores");
            // Unlike ->challenger-win-scores-per-section, the bound function uses fixed band
            // bounds, so max-score 100 gives {[0 35] -1, [40 65] -2, [70 100] -3}.
            V.bindRoot(new global::NdhChallengerScores());
            V.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create((System.Collections.IList)((object)(new object[]{(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "max-score"))}))), global::clojure.lang.Keyword.intern(null, "doc"), "构造二打哈、三打哈挑战者分数配置。", global::clojure.lang.Keyword.intern(null, "source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "start-line"), 49, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 52, global::clojure.lang.Keyword.intern(null, "end-column"), 44), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 49, global::clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/rules.cljc"));
        }
    }
    /// <summary>
    /// Empty eval that Initialize calls between rules_expr_7 and rules_expr_9.
    /// </summary>
    public static class rules_expr_8
    {
        public static void eval()
        {
        }
    }
}
