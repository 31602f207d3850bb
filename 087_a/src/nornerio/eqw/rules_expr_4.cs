/*
 * Binds the var max-challenger-score in nornerio.eqw.rules to a MaxChallengerScoreCalc, with
 * arglist [dig-multiplier], a doc string and source position metadata; the following step is
 * empty.
 */
namespace nornerio.eqw
{
    public static class rules_expr_4
    {
        public static void eval()
        {
            global::clojure.lang.Var V = global::clojure.lang.RT.var("nornerio.eqw.rules", "max-challenger-score");
            // With digMultiplier 1 the bound function returns 440, and each further step of 1 adds
            // 320, so digMultiplier 2 gives 760.
            V.bindRoot(new global::MaxChallengerScoreCalc());
            V.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create((System.Collections.IList)((object)(new object[]{(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "dig-multiplier"))}))), global::clojure.lang.Keyword.intern(null, "doc"), "根据底分翻倍倍数计算挑战者的最高分数。", global::clojure.lang.Keyword.intern(null, "source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "start-line"), 25, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 31, global::clojure.lang.Keyword.intern(null, "end-column"), 30), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 25, global::clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/rules.cljc"));
        }
    }
    /// <summary>
    /// Empty eval kept in the Initialize sequence between rules_expr_4 and rules_expr_6.
    /// </summary>
    public static class rules_expr_5
    {
        public static void eval()
        {
        }
    }
}
