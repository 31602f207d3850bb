/*
 * Registers bidding/passed-positions? as a private var that holds a PassedPositionsCheckFn. It
 * records metadata with two destructured map arguments, a doc string and a source span.
 */
using System;
using clojure.lang;
using static Magic.Constants;

namespace nornerio.eqw
{
    /// <summary>
    /// Holds no fields. Register can run more than once, and each run rebinds the var's root and
    /// its metadata.
    /// </summary>
    public static class bidding_expr_17
    {
        /// <summary>
        /// Binds passed-positions?, which returns a keyword when the bidding position has already
        /// passed.
        /// </summary>
        public static void Register()
        {
            // The trailing ? gives this var a different name from passed-positions in the same
            // namespace. Registering one leaves the other's root and metadata unchanged.
            Var passedPositionsCheckVar = RT.var("nornerio.eqw.bidding", "passed-positions?");
            // Each Register call creates a new PassedPositionsCheckFn and makes it the var's root
            // value, replacing any previous one. The setMeta that follows replaces all metadata,
            // so :private comes only from the literal below.
            passedPositionsCheckVar.bindRoot(new PassedPositionsCheckFn());
            // The arglists show that the state supplies bid-records and the bid supplies pos.
            passedPositionsCheckVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{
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
                                (IPersistentVector)RT.vector(new object[]{Symbol.intern((String)(null), "pos")})
                            })
                        })
                    })
                ,Keyword.intern((String)(null), "doc"),"检查叫分者是否已经 pass 过",Keyword.intern((String)(null), "source-span"),
                    (IPersistentMap)RT.mapUniqueKeys(new object[]{
                        Keyword.intern((String)(null), "start-line"),112,
                        Keyword.intern((String)(null), "start-column"),2,
                        Keyword.intern((String)(null), "end-line"),116,
                        Keyword.intern((String)(null), "end-column"),24
                    })
                ,Keyword.intern((String)(null), "column"),2,Keyword.intern((String)(null), "line"),112,Keyword.intern((String)(null), "file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"
            }));
        }
    }
}
