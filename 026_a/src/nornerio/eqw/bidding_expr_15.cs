/*
 * Registers bidding/passed-positions as a private var whose root is a PassedPositionsFn. Its
 * metadata gives a single bid-records argument, a doc string and the source position.
 */
using System;
using clojure.lang;
using static Magic.Constants;

namespace nornerio.eqw
{
    /// <summary>
    /// A stateless holder whose only job is this one var registration.
    /// </summary>
    public static class bidding_expr_15
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Its only effects are the root and metadata of
        /// the interned var.
        /// </summary>
        public static void Register()
        {
            // Binds passed-positions, which takes the bid-records sequence directly rather than a
            // destructured state map.
            Var passedPositionsVar = RT.var("nornerio.eqw.bidding", "passed-positions");
            // setMeta below replaces the metadata rather than merging it. The :private flag and
            // the arglists exist only because that literal lists them.
            passedPositionsVar.bindRoot(new PassedPositionsFn());
            // The doc says it collects the set of positions that have already passed.
            passedPositionsVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{
                    Keyword.intern((String)(null), "private"),True,
                    Keyword.intern((String)(null), "arglists"),
                    PersistentList.create(new object[]{
                        (IPersistentVector)RT.vector(new object[]{
                            Symbol.intern((String)(null), "bid-records")
                        })
                    })
                ,Keyword.intern((String)(null), "doc"),"从叫分记录中获取已经 pass 过的位置集合",Keyword.intern((String)(null), "source-span"),
                    (IPersistentMap)RT.mapUniqueKeys(new object[]{
                        Keyword.intern((String)(null), "start-line"),99,
                        Keyword.intern((String)(null), "start-column"),2,
                        Keyword.intern((String)(null), "end-line"),105,
                        Keyword.intern((String)(null), "end-column"),15
                    })
                ,Keyword.intern((String)(null), "column"),2,Keyword.intern((String)(null), "line"),99,Keyword.intern((String)(null), "file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"
            }));
        }
    }
}
