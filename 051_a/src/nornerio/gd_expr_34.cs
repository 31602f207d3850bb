/*
 * Binds a MatchPlayMovesFn instance as the root of the var nornerio.gd/match-play-moves, then
 * attaches metadata: one arglist, a doc string, a source span and the defining file with line and
 * column. The arglist takes a map destructured for rules, players and on-turn, then pos and
 * on-table-combi. Binding happens before setMeta, so the function is callable before its metadata
 * is in place.
 */
using clojure.lang;

namespace nornerio
{
    public static class gd_expr_34
    {
        public static void eval()
        {
            // Root binding; callers look up match-play-moves at call time and pick this up.
            Var matchPlayMoves = RT.var("nornerio.gd", "match-play-moves");
            matchPlayMoves.bindRoot(new MatchPlayMovesFn());
            // Same argument shape as combi-play-moves, so the two can be swapped by the caller.
            object argList = RT.vector(
                RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), RT.vector(Symbol.intern((string)null, "rules"), Symbol.intern((string)null, "players"), Symbol.intern((string)null, "on-turn"))),
                Symbol.intern((string)null, "pos"),
                Symbol.intern((string)null, "on-table-combi"));
            // Start and end line and column of the defining form, stored only in the var's
            // metadata under source-span.
            object sourceSpan = RT.mapUniqueKeys(
                Keyword.intern((string)null, "start-line"), 513,
                Keyword.intern((string)null, "start-column"), 2,
                Keyword.intern((string)null, "end-line"), 522,
                Keyword.intern((string)null, "end-column"), 51);
            // Every key the var should carry is listed in this one map, because setMeta resets the
            // var's metadata rather than merging into it.
            matchPlayMoves.setMeta(RT.mapUniqueKeys(
                Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[] { argList }),
                Keyword.intern((string)null, "doc"), "找出打牌的匹配类型牌的move",
                Keyword.intern((string)null, "source-span"), sourceSpan,
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 513,
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
        }
    }
}
