/*
 * Binds nornerio.eqw/points-detail to a fresh PointsDetail, then sets metadata with arglist
 * [points], a doc string and the source location.
 */
namespace nornerio {
    public static class eqw_expr_114 {
        public static void eval() {
            // Binds nornerio.eqw/points-detail, which WinnerList later reads by var name, so
            // renaming this var breaks the winner lookup.
            clojure.lang.Var pointsDetail = clojure.lang.RT.var("nornerio.eqw", "points-detail");
            // Each run creates a new instance and replaces the root, so code holding the earlier
            // object keeps it while var readers see the new one.
            pointsDetail.bindRoot((object)new PointsDetail());
            // The metadata written here becomes the var's whole map afterwards; arglists only
            // documents the single points parameter and is not checked when called.
            pointsDetail.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "points")})}), clojure.lang.Keyword.intern((string)null, "doc"), "Calculate the detail of the given points.", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)1466, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)1474, clojure.lang.Keyword.intern((string)null, "end-column"), (object)42}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)1466, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"}));
        }
    }
}
