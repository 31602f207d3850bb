/*
 * Publishes the hint-no-main-entry function in the nornerio.eqw.playing namespace. It binds a new
 * HintNoMainEntry instance as the var's root value, then gives the var a metadata map. That map
 * marks the function private and records its argument list, a documentation string and source
 * position entries. The metadata only describes the function and does not change how
 * HintNoMainEntry behaves.
 */
using System.Collections;
using clojure.lang;
using Magic;

namespace nornerio.eqw
{
    /// <summary>
    /// Binds nornerio.eqw.playing/hint-no-main-entry to a HintNoMainEntry and attaches its
    /// metadata.
    /// </summary>
    public static class playing_expr_59
    {
        /// <summary>
        /// Each call binds a fresh HintNoMainEntry and replaces the var's metadata instead of
        /// merging into it, so metadata set on this var elsewhere is lost.
        /// </summary>
        public static void Register()
        {
            // RT.var finds or interns the named var, so any code that resolves hint-no-main-entry
            // by this name reaches the value bound below.
            Var functionVar = RT.var("nornerio.eqw.playing", "hint-no-main-entry");

            functionVar.bindRoot((object) new HintNoMainEntry());
            // The argument list declares three parameters: a map destructured for hinted-no-main
            // and hinted-main-counts? (hinted-no-main defaults to an empty set when absent), then
            // main-info and pos.
            functionVar.setMeta((IPersistentMap) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "private"), (object) Constants.True, (object) Keyword.intern((string) null, "arglists"), (object) PersistentList.create((IList) new object[1]
            {
                (object) (APersistentVector) RT.vector(new object[3]
                {
                    (object) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "keys"), (object) (APersistentVector) RT.vector(new object[2]
                    {
                        (object) Symbol.intern((string) null, "hinted-no-main"),
                        (object) Symbol.intern((string) null, "hinted-main-counts?")
                    }), (object) Keyword.intern((string) null, "or"), (object) (APersistentMap) RT.mapUniqueKeys((object) Symbol.intern((string) null, "hinted-no-main"), (object) PersistentHashSet.EMPTY)), (object) Symbol.intern((string) null, "main-info"), (object) Symbol.intern((string) null, "pos")
                })
            }), (object) Keyword.intern((string) null, "doc"), (object) "场景A：出牌者主牌为0且手牌>0、未报过 A、整个报主期未关闭时，返回 hint entry，否则 nil。\n   `:hinted-main-counts?` 为 true 表示报主期已结束（B 已触发），跨 round 的 A 不再触发。", (object) Keyword.intern((string) null, "source-span"), (object) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "start-line"), (object) 821, (object) Keyword.intern((string) null, "start-column"), (object) 2, (object) Keyword.intern((string) null, "end-line"), (object) 831, (object) Keyword.intern((string) null, "end-column"), (object) 53), (object) Keyword.intern((string) null, "column"), (object) 2, (object) Keyword.intern((string) null, "line"), (object) 821, (object) Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
        }
    }
}
