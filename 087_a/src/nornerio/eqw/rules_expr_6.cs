/*
 * Binds the var ->challenger-win-scores-per-section in nornerio.eqw.rules to a
 * ChallengerWinScoreBuilder, with arglist [max-score section], a doc string and source position
 * metadata.
 */
namespace nornerio.eqw
{
    public static class rules_expr_6
    {
        public static void eval()
        {
            global::clojure.lang.Var V = global::clojure.lang.RT.var("nornerio.eqw.rules", "->challenger-win-scores-per-section");
            // The bound function returns banded scores: max-score 100 and section 30 give {[0 29]
            // -1, [30 59] -2, [60 89] -3, [90 100] -4}, with the last band clipped to max-score.
            V.bindRoot(new global::ChallengerWinScoreBuilder());
            // The arglist order matters: max-score comes first and section second, matching
            // invoke(maxScore, section).
            V.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create((System.Collections.IList)((object)(new object[]{(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "max-score"), global::clojure.lang.Symbol.intern(null, "section"))}))), global::clojure.lang.Keyword.intern(null, "doc"), "构造挑战者赢的分数配置，每 `section` 为一档", global::clojure.lang.Keyword.intern(null, "source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "start-line"), 39, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 47, global::clojure.lang.Keyword.intern(null, "end-column"), 70), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 39, global::clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/rules.cljc"));
        }
    }
}
