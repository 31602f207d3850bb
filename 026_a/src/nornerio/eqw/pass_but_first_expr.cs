/*
 * Binds a PassButFirstFn instance as the root of pass-but-first? in nornerio.eqw.bidding and gives
 * the var a metadata map: private flag, one two-parameter arglist, doc string and source span.
 * bidding_expr_4 has an empty Evaluate and does nothing.
 */
using Magic;
namespace nornerio.eqw {
    /// <summary>
    /// Binds the private pass-but-first? var; callers must still pass a bid argument, since the
    /// function accepts only two arguments.
    /// </summary>
    public static class bidding_expr_3 {
        public static void Evaluate () {
            // The same namespace and name always resolve to one interned var, so running Evaluate
            // again rebinds it rather than adding another.
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.bidding", "pass-but-first?");
            // The arglist metadata only documents the call shape; Clojure does not check arity
            // against it when the function is invoked.
            v.bindRoot (new PassButFirstFn ());
            // The second arglist entry is underscore because the bid is ignored.
            v.setMeta ((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "private"), Magic.Constants.True, clojure.lang.Keyword.intern (null, "arglists"), clojure.lang.PersistentList.create ((System.Collections.IList)new object[]{((clojure.lang.APersistentVector)clojure.lang.RT.vector (((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "keys"), ((clojure.lang.APersistentVector)clojure.lang.RT.vector (clojure.lang.Symbol.intern (null, "bid-records"))))), clojure.lang.Symbol.intern (null, "_")))}), clojure.lang.Keyword.intern (null, "doc"), "不叫分时检查是否是第一个叫分的人", clojure.lang.Keyword.intern (null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "start-line"), 24, clojure.lang.Keyword.intern (null, "start-column"), 2, clojure.lang.Keyword.intern (null, "end-line"), 28, clojure.lang.Keyword.intern (null, "end-column"), 22), clojure.lang.Keyword.intern (null, "column"), 2, clojure.lang.Keyword.intern (null, "line"), 24, clojure.lang.Keyword.intern (null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc")));
        }
    }
    /// <summary>
    /// Evaluate here is empty, so calling it has no effect.
    /// </summary>
    public static class bidding_expr_4 {
        public static void Evaluate () {
        }
    }
}
