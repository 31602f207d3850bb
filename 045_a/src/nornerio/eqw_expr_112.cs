/*
 * Binds nornerio.eqw/calc-score and gives it metadata for a one-parameter arglist [state], a doc
 * string and its source location.
 */
namespace nornerio {
    public static class eqw_expr_112 {
        public static void eval() {
            // Binds the nornerio.eqw/calc-score var to a ScoreCalculator instance, so every caller
            // that reads this var's root runs that object.
            clojure.lang.Var calcScore = clojure.lang.RT.var("nornerio.eqw", "calc-score");
            // The root is set before the metadata, so between these two calls the var already runs
            // ScoreCalculator but still carries its previous metadata.
            calcScore.bindRoot((object)new ScoreCalculator());
            // setMeta replaces the metadata map as a whole; the arglist is informational only and
            // does not restrict how many arguments the function accepts.
            calcScore.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "state")})}), clojure.lang.Keyword.intern((string)null, "doc"), "Returns the score of the `game`.", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)1446, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)1452, clojure.lang.Keyword.intern((string)null, "end-column"), (object)35}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)1446, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"}));
        }
    }
}
