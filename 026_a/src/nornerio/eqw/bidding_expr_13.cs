/*
 * Registers the private var bidding/bid-step-invalid? with a BidStepInvalidFn as its root. It also
 * attaches metadata with the call shape, the doc string and the source position. The :private flag
 * holds True from Magic.Constants, reached through the using static directive.
 */
using System;
using clojure.lang;
using static Magic.Constants;

namespace nornerio.eqw
{
    /// <summary>
    /// The class holds no state. Register is its only member and touches nothing but the one var.
    /// </summary>
    public static class bidding_expr_13
    {
        /// <summary>
        /// Binds bid-step-invalid? and gives it private metadata so it can be looked up by name.
        /// </summary>
        public static void Register()
        {
            // RT.var returns the existing var in nornerio.eqw.bidding or interns a new one. This
            // lets Register run before anything else has touched that namespace.
            Var bidStepInvalidVar = RT.var("nornerio.eqw.bidding", "bid-step-invalid?");
            // bindRoot replaces any earlier root, so calling Register again installs a fresh
            // BidStepInvalidFn. The setMeta call that follows swaps in a complete new metadata map
            // rather than merging.
            bidStepInvalidVar.bindRoot(new BidStepInvalidFn());
            // The arglists show that the state must supply bid-step and maximum-bid, and the bid
            // must supply point.
            bidStepInvalidVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{
                    Keyword.intern((String)(null), "private"),True,
                    Keyword.intern((String)(null), "arglists"),
                    PersistentList.create(new object[]{
                        (IPersistentVector)RT.vector(new object[]{
                            (IPersistentMap)RT.mapUniqueKeys(new object[]{
                                Keyword.intern((String)(null), "keys"),
                                (IPersistentVector)RT.vector(new object[]{Symbol.intern((String)(null), "bid-step"),Symbol.intern((String)(null), "maximum-bid")})
                            })
                            ,(IPersistentMap)RT.mapUniqueKeys(new object[]{
                                Keyword.intern((String)(null), "keys"),
                                (IPersistentVector)RT.vector(new object[]{Symbol.intern((String)(null), "point")})
                            })
                        })
                    })
                ,Keyword.intern((String)(null), "doc"),"检查叫分是否是无效的叫分步长",Keyword.intern((String)(null), "source-span"),
                    (IPersistentMap)RT.mapUniqueKeys(new object[]{
                        Keyword.intern((String)(null), "start-line"),87,
                        Keyword.intern((String)(null), "start-column"),2,
                        Keyword.intern((String)(null), "end-line"),91,
                        Keyword.intern((String)(null), "end-column"),24
                    })
                ,Keyword.intern((String)(null), "column"),2,Keyword.intern((String)(null), "line"),87,Keyword.intern((String)(null), "file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"
            }));
        }
    }
}
