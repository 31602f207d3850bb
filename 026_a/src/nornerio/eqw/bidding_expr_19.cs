/*
 * Registers bidding/constant-main-cards-num as a private var with a ConstantMainCardsNumFn root.
 * Its metadata describes a destructured map argument followed by a positional pos, plus a doc
 * string and source span.
 */
using System;
using clojure.lang;
using static Magic.Constants;

namespace nornerio.eqw
{
    /// <summary>
    /// A stateless holder; Register is its only member.
    /// </summary>
    public static class bidding_expr_19
    {
        /// <summary>
        /// Takes no arguments. Its only effects are on the one var named below in
        /// nornerio.eqw.bidding.
        /// </summary>
        public static void Register()
        {
            // Binds constant-main-cards-num, which counts the permanent trump cards in the hand at
            // pos.
            Var constantMainCardsNumVar = RT.var("nornerio.eqw.bidding", "constant-main-cards-num");
            // bindRoot runs first. setMeta then installs a complete new map, so no metadata from
            // an earlier registration survives.
            constantMainCardsNumVar.bindRoot(new ConstantMainCardsNumFn());
            // The arglists show that the state supplies constant-main-order and player-cards,
            // followed by a plain pos argument.
            constantMainCardsNumVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{
                    Keyword.intern((String)(null), "private"),True,
                    Keyword.intern((String)(null), "arglists"),
                    PersistentList.create(new object[]{
                        (IPersistentVector)RT.vector(new object[]{
                            (IPersistentMap)RT.mapUniqueKeys(new object[]{
                                Keyword.intern((String)(null), "keys"),
                                (IPersistentVector)RT.vector(new object[]{Symbol.intern((String)(null), "constant-main-order"),Symbol.intern((String)(null), "player-cards")})
                            })
                            ,Symbol.intern((String)(null), "pos")
                        })
                    })
                ,Keyword.intern((String)(null), "doc"),"计算 pos 位置玩家手牌中常主的数量",Keyword.intern((String)(null), "source-span"),
                    (IPersistentMap)RT.mapUniqueKeys(new object[]{
                        Keyword.intern((String)(null), "start-line"),124,
                        Keyword.intern((String)(null), "start-column"),2,
                        Keyword.intern((String)(null), "end-line"),130,
                        Keyword.intern((String)(null), "end-column"),15
                    })
                ,Keyword.intern((String)(null), "column"),2,Keyword.intern((String)(null), "line"),124,Keyword.intern((String)(null), "file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"
            }));
        }
    }
}
