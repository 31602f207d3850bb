/*
 * Installs the private predicate first-pass-but-high-num-main? in nornerio.eqw.bidding: Register
 * interns the var, binds its root to a new FirstPassHighNumMainFn and then sets its metadata. The
 * arglists record two parameters. The first is a state map, destructured for bid-records and
 * high-num-main-threshold and also kept whole as state. The second is a map giving pos. The check
 * itself lives in FirstPassHighNumMainFn; this code only makes it reachable through the var.
 */
using System;
using clojure.lang;
using static Magic.Constants;

namespace nornerio.eqw
{
    public static class bidding_expr_21
    {
        /// <summary>
        /// May run more than once: RT.var returns the same var for a given namespace and name, so a
        /// repeat only rebinds that var and sets its metadata again.
        /// </summary>
        public static void Register()
        {
            // Binds first-pass-but-high-num-main?, the exception that allows a strong hand to bid
            // as the first bidder.
            Var firstPassHighNumMainVar = RT.var("nornerio.eqw.bidding", "first-pass-but-high-num-main?");
            // A var interned by RT.var starts unbound, and calling an unbound var throws, so
            // nothing may call the check before this line has run.
            firstPassHighNumMainVar.bindRoot(new FirstPassHighNumMainFn());
            // The doc says every earlier player passing still makes this player the first bidder.
            firstPassHighNumMainVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{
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
                ,Keyword.intern((String)(null), "doc"),"检查是否拥有 high-num-main-threshold 张及以上主牌, 且当前是第一个叫分者\n   - 若前面的人都不叫，自己也视为第一个叫分者",Keyword.intern((String)(null), "source-span"),
                    (IPersistentMap)RT.mapUniqueKeys(new object[]{
                        Keyword.intern((String)(null), "start-line"),137,
                        Keyword.intern((String)(null), "start-column"),2,
                        Keyword.intern((String)(null), "end-line"),144,
                        Keyword.intern((String)(null), "end-column"),39
                    })
                ,Keyword.intern((String)(null), "column"),2,Keyword.intern((String)(null), "line"),137,Keyword.intern((String)(null), "file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"
            }));
        }
    }
}
