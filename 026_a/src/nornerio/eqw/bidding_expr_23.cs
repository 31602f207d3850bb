/*
 * Installs the private predicate other-bid-higher-special-max? in nornerio.eqw.bidding: Register
 * interns the var, binds its root to a new OtherBidHigherSpecialMaxFn and then sets its metadata.
 * Its arglists match those of first-pass-but-high-num-main?: a state map destructured for
 * bid-records and high-num-main-threshold, then a map giving pos. Both exceptions are therefore
 * called the same way; only their doc and source span differ.
 */
using System;
using clojure.lang;
using static Magic.Constants;

namespace nornerio.eqw
{
    public static class bidding_expr_23
    {
        /// <summary>
        /// Repeating the call rebinds the same var, since RT.var keeps one var per namespace and
        /// name, and sets its metadata again.
        /// </summary>
        public static void Register()
        {
            // Binds other-bid-higher-special-max?, the exception for a strong hand after a rival
            // bid above high-num-main-max-bid.
            Var otherBidHigherSpecialMaxVar = RT.var("nornerio.eqw.bidding", "other-bid-higher-special-max?");
            // Until this line runs the var is unbound, and a call through it throws instead of
            // answering false.
            otherBidHigherSpecialMaxVar.bindRoot(new OtherBidHigherSpecialMaxFn());
            // The state is taken whole (:as state) because high-num-main-max-bid is read from it
            // inside the function.
            otherBidHigherSpecialMaxVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{
                    Keyword.intern((String)(null), "private"),True,
                    Keyword.intern((String)(null), "arglists"),
                    PersistentList.create(new object[]{
                        (IPersistentVector)RT.vector(new object[]{
                            (IPersistentMap)RT.mapUniqueKeys(new object[]{
                                Keyword.intern((String)(null), "keys"),
                                (IPersistentVector)RT.vector(new object[]{Symbol.intern((String)(null), "bid-records"),Symbol.intern((String)(null), "high-num-main-threshold")}),Keyword.intern((String)(null), "as"),Symbol.intern((String)(null), "state")
                            })
                            ,(IPersistentMap)RT.mapUniqueKeys(new object[]{
                                Keyword.intern((String)(null), "keys"),
                                (IPersistentVector)RT.vector(new object[]{Symbol.intern((String)(null), "pos")})
                            })
                        })
                    })
                ,Keyword.intern((String)(null), "doc"),"检查是否拥有 high-num-main-threshold 张及以上主牌,\n   且当前存在其他人叫分大于 high-num-main-max-bid",Keyword.intern((String)(null), "source-span"),
                    (IPersistentMap)RT.mapUniqueKeys(new object[]{
                        Keyword.intern((String)(null), "start-line"),160,
                        Keyword.intern((String)(null), "start-column"),2,
                        Keyword.intern((String)(null), "end-line"),167,
                        Keyword.intern((String)(null), "end-column"),40
                    })
                ,Keyword.intern((String)(null), "column"),2,Keyword.intern((String)(null), "line"),160,Keyword.intern((String)(null), "file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"
            }));
        }
    }
}
