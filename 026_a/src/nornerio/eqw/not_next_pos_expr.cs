/*
 * Installs a NotNextPosFn instance as the root value of the var not-next-pos? in
 * nornerio.eqw.bidding, then replaces the var's metadata with a literal map. bidding_expr_2 has an
 * empty Evaluate, so only bidding_expr_1 changes any state.
 */
using Magic;
namespace nornerio.eqw {
    /// <summary>
    /// Binds the private not-next-pos? var; the metadata keeps its doc, arglists and source
    /// location.
    /// </summary>
    public static class bidding_expr_1 {
        public static void Evaluate () {
            // RT.var interns by namespace and name, so repeated calls return the same var instead
            // of creating a second one.
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.bidding", "not-next-pos?");
            // bindRoot overwrites any earlier root, so each Evaluate installs a fresh function
            // object; setMeta runs afterwards and replaces the whole metadata map rather than
            // merging into it.
            v.bindRoot (new NotNextPosFn ());
            // The arglists record two destructured maps: the game with :next-pos and the bid with
            // :pos.
            v.setMeta ((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "private"), Magic.Constants.True, clojure.lang.Keyword.intern (null, "arglists"), clojure.lang.PersistentList.create ((System.Collections.IList)new object[]{((clojure.lang.APersistentVector)clojure.lang.RT.vector (((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "keys"), ((clojure.lang.APersistentVector)clojure.lang.RT.vector (clojure.lang.Symbol.intern (null, "next-pos"))))), ((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "keys"), ((clojure.lang.APersistentVector)clojure.lang.RT.vector (clojure.lang.Symbol.intern (null, "pos")))))))}), clojure.lang.Keyword.intern (null, "doc"), "检查叫分者是否不在下一个行动位置", clojure.lang.Keyword.intern (null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "start-line"), 12, clojure.lang.Keyword.intern (null, "start-column"), 2, clojure.lang.Keyword.intern (null, "end-line"), 16, clojure.lang.Keyword.intern (null, "end-column"), 23), clojure.lang.Keyword.intern (null, "column"), 2, clojure.lang.Keyword.intern (null, "line"), 12, clojure.lang.Keyword.intern (null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc")));
        }
    }
    /// <summary>
    /// Evaluate has an empty body, so calling it leaves every var untouched.
    /// </summary>
    public static class bidding_expr_2 {
        public static void Evaluate () {
        }
    }
}
