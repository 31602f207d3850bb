/*
 * Binds the root of nornerio.gd/combi-play-moves to a new PlayCombinationMoves instance and sets
 * the var's metadata. It must run before PlayAvailableMovesFn takes its enumerating branch, which
 * reads this root on every call.
 */
using clojure.lang;

namespace nornerio
{
    public static class gd_expr_33
    {
        public static void eval()
        {
            Var combiPlayMoves = RT.var("nornerio.gd", "combi-play-moves");
            combiPlayMoves.bindRoot(new PlayCombinationMoves());
            // The arglists record a destructured map with rules, players and on-turn keys, then
            // pos and on-table-combi. These match the three arguments PlayAvailableMovesFn passes.
            object argList = RT.vector(
                RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), RT.vector(Symbol.intern((string)null, "rules"), Symbol.intern((string)null, "players"), Symbol.intern((string)null, "on-turn"))),
                Symbol.intern((string)null, "pos"),
                Symbol.intern((string)null, "on-table-combi"));
            object sourceSpan = RT.mapUniqueKeys(
                Keyword.intern((string)null, "start-line"), 500,
                Keyword.intern((string)null, "start-column"), 2,
                Keyword.intern((string)null, "end-line"), 511,
                Keyword.intern((string)null, "end-column"), 76);
            // The metadata holds a doc string and source location keys read by tooling. It is set
            // after the root is bound, so the function is in place first.
            combiPlayMoves.setMeta(RT.mapUniqueKeys(
                Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[] { argList }),
                Keyword.intern((string)null, "doc"), "找出打牌的枚举类型牌的move",
                Keyword.intern((string)null, "source-span"), sourceSpan,
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 500,
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
        }
    }
}
