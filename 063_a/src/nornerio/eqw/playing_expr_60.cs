/*
 * Sets the root of the var hint-main-counts-entries in nornerio.eqw.playing to a new
 * HintMainCountsEntries. It then gives the var its metadata: :private true, one arglist, a doc
 * string, and the source position keys :source-span, :line, :column and :file.
 */
using System.Collections;
using clojure.lang;
using Magic;

namespace nornerio.eqw
{
    /// <summary>
    /// Binds nornerio.eqw.playing/hint-main-counts-entries to a HintMainCountsEntries and attaches
    /// its metadata.
    /// </summary>
    public static class playing_expr_60
    {
        /// <summary>
        /// Must run before any code derefs the var by name, or that code finds no root set from
        /// here; calling it again replaces both the root and the metadata.
        /// </summary>
        public static void Register()
        {
            // RT.var finds or creates the namespace, interns the var in it and returns the same
            // Var on every call, so a repeat Register works on the existing var.
            Var functionVar = RT.var("nornerio.eqw.playing", "hint-main-counts-entries");

            // bindRoot comes first, then setMeta replaces the var's metadata with this map. Its
            // single arglist has four parameters: a map destructured for hinted-main-counts? and
            // players-num, then main-info, a-pos-set and leader-pos.
            functionVar.bindRoot((object) new HintMainCountsEntries());
            // The doc string says that when B fires, a-pos-set already holds every player with
            // zero trump, so the remaining entries have a main-count above zero. Keep the arglist
            // order in step with invoke.
            functionVar.setMeta((IPersistentMap) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "private"), (object) Constants.True, (object) Keyword.intern((string) null, "arglists"), (object) PersistentList.create((IList) new object[1]
            {
                (object) (APersistentVector) RT.vector(new object[4]
                {
                    (object) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "keys"), (object) (APersistentVector) RT.vector(new object[2]
                    {
                        (object) Symbol.intern((string) null, "hinted-main-counts?"),
                        (object) Symbol.intern((string) null, "players-num")
                    })),
                    (object) Symbol.intern((string) null, "main-info"),
                    (object) Symbol.intern((string) null, "a-pos-set"),
                    (object) Symbol.intern((string) null, "leader-pos")
                })
            }), (object) Keyword.intern((string) null, "doc"), (object) "场景B：A 触发后（a-pos-set 非空）、未报过 B 时，\n   除已报 A 的玩家外的其他玩家依次报剩余主牌张数。\n   按出牌顺序从 leader-pos 开始排列。\n   注：B 触发时 a-pos-set 已涵盖所有 main-count=0 的玩家\n   （他们出牌时即已触发 A），故剩下的 entries 必有 main-count > 0。", (object) Keyword.intern((string) null, "source-span"), (object) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "start-line"), (object) 833, (object) Keyword.intern((string) null, "start-column"), (object) 2, (object) Keyword.intern((string) null, "end-line"), (object) 846, (object) Keyword.intern((string) null, "end-column"), (object) 75), (object) Keyword.intern((string) null, "column"), (object) 2, (object) Keyword.intern((string) null, "line"), (object) 833, (object) Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
        }
    }
}
