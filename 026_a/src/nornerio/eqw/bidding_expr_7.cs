/*
 * Installs the private predicate above-maximum-bid? in nornerio.eqw.bidding, the upper-bound
 * counterpart of below-minimum-bid?: Evaluate interns the var, binds its root to a new
 * AboveMaximumBidFn and then sets its metadata. The comparison lives in AboveMaximumBidFn. The var
 * cannot be called before Evaluate has run, because a newly interned var is unbound.
 */
using Magic;
namespace nornerio.eqw {
    /// <summary>
    /// Binds the private above-maximum-bid? var, taking the game with :maximum-bid and the bid with
    /// :point.
    /// </summary>
    public static class bidding_expr_7 {
        public static void Evaluate () {
            // Returns the same var on every call for this namespace and name, so repeated runs
            // rebind it rather than duplicate it.
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.bidding", "above-maximum-bid?");
            // Binding comes before setMeta, so the :private flag and doc are attached to a var
            // that already holds its function.
            v.bindRoot (new AboveMaximumBidFn ());
            // The arglists mirror the destructuring in the function, not any runtime check.
            v.setMeta ((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "private"), Magic.Constants.True, clojure.lang.Keyword.intern (null, "arglists"), clojure.lang.PersistentList.create ((System.Collections.IList)new object[]{((clojure.lang.APersistentVector)clojure.lang.RT.vector (((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "keys"), ((clojure.lang.APersistentVector)clojure.lang.RT.vector (clojure.lang.Symbol.intern (null, "maximum-bid"))))), ((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "keys"), ((clojure.lang.APersistentVector)clojure.lang.RT.vector (clojure.lang.Symbol.intern (null, "point")))))))}), clojure.lang.Keyword.intern (null, "doc"), "检查叫分是否大于最大叫分", clojure.lang.Keyword.intern (null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "start-line"), 48, clojure.lang.Keyword.intern (null, "start-column"), 2, clojure.lang.Keyword.intern (null, "end-line"), 52, clojure.lang.Keyword.intern (null, "end-column"), 25), clojure.lang.Keyword.intern (null, "column"), 2, clojure.lang.Keyword.intern (null, "line"), 48, clojure.lang.Keyword.intern (null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc")));
        }
    }
}
