/*
 * Installs a SingleRuleScoreFactory as the root of mk-score-single-rule and attaches arglists, a
 * doc string and source metadata. SingleRuleScoreMaker reads this root at call time, so eval must
 * run before any rule entry becomes a score function.
 */
using clojure.lang;

namespace nornerio.eqw
{
    public static class score_expr_31
    {
        public static void eval()
        {
            Var mkScoreSingleRule = RT.var("nornerio.eqw.score", "mk-score-single-rule");
            // One shared factory; each call to it still returns a fresh ApplyRuleFunction, so
            // rules share no state.
            mkScoreSingleRule.bindRoot(new SingleRuleScoreFactory());
            mkScoreSingleRule.setMeta(RT.mapUniqueKeys(
                Keyword.intern((string)null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern((string)null, "rule")) }),
                Keyword.intern((string)null, "doc"), "Makes a function to calculate points with a single rule for one round game and update the score.",
                Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern((string)null, "start-line"), 378,
                    Keyword.intern((string)null, "start-column"), 2,
                    Keyword.intern((string)null, "end-line"), 392,
                    Keyword.intern((string)null, "end-column"), 98),
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 378,
                Keyword.intern((string)null, "file"), "/builds/project/src/nornerio/eqw/score.cljc"));
        }
    }
}
