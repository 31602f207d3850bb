/*
 * Installs the private predicate below-minimum-bid? in nornerio.eqw.bidding: Evaluate interns the
 * var, binds its root to a new BelowMinimumBidFn and then attaches metadata with arglists, doc and
 * source position. The comparison is in BelowMinimumBidFn; this code only makes it reachable
 * through the var.
 */
using Magic;
namespace nornerio.eqw {
    /// <summary>
    /// Binds the private below-minimum-bid? var, taking the game with :minimum-bid and the bid with
    /// :point.
    /// </summary>
    public static class bidding_expr_5 {
        public static void Evaluate () {
            // RT.var returns the already interned var when one exists, so a second Evaluate
            // rebinds this var instead of creating another; a newly created var starts unbound and
            // throws if called.
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.bidding", "below-minimum-bid?");
            // A fresh function object is bound on every call; other code looks up the var, not
            // this instance, so it sees whichever object was bound last.
            v.bindRoot (new BelowMinimumBidFn ());
            // The metadata only describes the var; changing it does not change how the check
            // behaves.
            v.setMeta ((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "private"), Magic.Constants.True, clojure.lang.Keyword.intern (null, "arglists"), clojure.lang.PersistentList.create ((System.Collections.IList)new object[]{((clojure.lang.APersistentVector)clojure.lang.RT.vector (((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "keys"), ((clojure.lang.APersistentVector)clojure.lang.RT.vector (clojure.lang.Symbol.intern (null, "minimum-bid"))))), ((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "keys"), ((clojure.lang.APersistentVector)clojure.lang.RT.vector (clojure.lang.Symbol.intern (null, "point")))))))}), clojure.lang.Keyword.intern (null, "doc"), "检查叫分是否小于最小叫分", clojure.lang.Keyword.intern (null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "start-line"), 36, clojure.lang.Keyword.intern (null, "start-column"), 2, clojure.lang.Keyword.intern (null, "end-line"), 40, clojure.lang.Keyword.intern (null, "end-column"), 25), clojure.lang.Keyword.intern (null, "column"), 2, clojure.lang.Keyword.intern (null, "line"), 36, clojure.lang.Keyword.intern (null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc")));
        }
    }
}
