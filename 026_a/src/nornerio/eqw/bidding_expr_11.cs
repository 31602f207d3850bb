/*
 * Defines the private var above-bid-point? in nornerio.eqw.bidding, binding its root to an
 * AboveBidPointFn instance and then attaching metadata. The arglists declare two destructured map
 * arguments: one is read for :bid-records and the other for :point. The doc text says the check is
 * whether a bid is at least the current bid.
 */
using System;
using clojure.lang;
using static Magic.Constants;

namespace nornerio.eqw
{
    public static class bidding_expr_11
    {
        public static void Register()
        {
            Var aboveBidPointVar = RT.var("nornerio.eqw.bidding", "above-bid-point?");
            aboveBidPointVar.bindRoot(new AboveBidPointFn());
            // Marking the var :private keeps it out of other namespaces' refers. A call shaped by
            // the arglists looks like (above-bid-point? {:bid-records records} {:point 3}).
            aboveBidPointVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{
                    Keyword.intern((String)(null), "private"),True,
                    Keyword.intern((String)(null), "arglists"),
                    PersistentList.create(new object[]{
                        (IPersistentVector)RT.vector(new object[]{
                            (IPersistentMap)RT.mapUniqueKeys(new object[]{
                                Keyword.intern((String)(null), "keys"),
                                (IPersistentVector)RT.vector(new object[]{Symbol.intern((String)(null), "bid-records")})
                            })
                            ,(IPersistentMap)RT.mapUniqueKeys(new object[]{
                                Keyword.intern((String)(null), "keys"),
                                (IPersistentVector)RT.vector(new object[]{Symbol.intern((String)(null), "point")})
                            })
                        })
                    })
                ,Keyword.intern((String)(null), "doc"),"检查叫分是否大于等于当前叫分",Keyword.intern((String)(null), "source-span"),
                    (IPersistentMap)RT.mapUniqueKeys(new object[]{
                        Keyword.intern((String)(null), "start-line"),73,
                        Keyword.intern((String)(null), "start-column"),2,
                        Keyword.intern((String)(null), "end-line"),78,
                        Keyword.intern((String)(null), "end-column"),26
                    })
                ,Keyword.intern((String)(null), "column"),2,Keyword.intern((String)(null), "line"),73,Keyword.intern((String)(null), "file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"
            }));
        }
    }
}
