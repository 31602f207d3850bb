/*
 * Defines the private var latest-bid-point in nornerio.eqw.bidding, bound to a LatestBidPointFn
 * instance, with metadata declaring one argument, bid-records. Its doc text says it returns the
 * last valid bid from the records, or nil when nobody has bid.
 */
using Magic;
namespace nornerio.eqw {
    public static class bidding_expr_9 {
        public static void Evaluate () {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.bidding", "latest-bid-point");
            v.bindRoot (new LatestBidPointFn ());
            // The :private flag keeps the var out of other namespaces' refers; the source-span and
            // line entries only record where the definition sits.
            v.setMeta ((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "private"), Magic.Constants.True, clojure.lang.Keyword.intern (null, "arglists"), clojure.lang.PersistentList.create ((System.Collections.IList)new object[]{((clojure.lang.APersistentVector)clojure.lang.RT.vector (clojure.lang.Symbol.intern (null, "bid-records")))}), clojure.lang.Keyword.intern (null, "doc"), "从叫分记录中获取最后一个有效叫分，没有人叫分返回 nil", clojure.lang.Keyword.intern (null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "start-line"), 60, clojure.lang.Keyword.intern (null, "start-column"), 2, clojure.lang.Keyword.intern (null, "end-line"), 64, clojure.lang.Keyword.intern (null, "end-column"), 23), clojure.lang.Keyword.intern (null, "column"), 2, clojure.lang.Keyword.intern (null, "line"), 60, clojure.lang.Keyword.intern (null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc")));
        }
    }
}
