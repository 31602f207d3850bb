/*
 * Defines nornerio.eqw/next-pos as a NextPos instance. Its metadata records a single arglist that
 * destructures :next-pos from a map argument, together with the doc text and the position of the
 * form in the source file.
 */
namespace nornerio {
    public static class eqw_expr_117 {
        public static void eval() {
            // RT.var interns the var on first use. Because bindRoot replaces the root, calling
            // eval twice leaves a new NextPos in place, and callers that read the root at call
            // time pick it up.
            clojure.lang.Var nextPos = clojure.lang.RT.var("nornerio.eqw", "next-pos");
            // Binds nornerio.eqw/next-pos, and NextActs calls it through this var.
            nextPos.bindRoot((object)new NextPos());
            // The arglist documents a destructured map that has a next-pos key, and the doc says
            // it gives the next seat to play.
            nextPos.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "next-pos")})})})}), clojure.lang.Keyword.intern((string)null, "doc"), "获取下一个出牌位置", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)1489, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)1492, clojure.lang.Keyword.intern((string)null, "end-column"), (object)12}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)1489, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"}));
        }
    }
}
