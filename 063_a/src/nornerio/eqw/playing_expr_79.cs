/*
 * Publishes compensate-hint-main-cards in nornerio.eqw.playing. It binds a new
 * CompensateHintMainCards as the var's root, then replaces the var's metadata with an argument
 * list, a documentation string and source position entries.
 */
using clojure.lang;
using System;
namespace nornerio.eqw
{
    public static class playing_expr_79 {
        /// <summary>
        /// Calling Bind again swaps in a new instance and rewrites the metadata. The declared
        /// arguments are state and a map destructured for pos.
        /// </summary>
        public static void Bind() {
            Var v;
            v = RT.var("nornerio.eqw.playing", "compensate-hint-main-cards");
            v.bindRoot(new CompensateHintMainCards());
            v.setMeta((IPersistentMap) ((APersistentMap) RT.mapUniqueKeys(Keyword.intern((string) null, "arglists"), PersistentList.create((System.Collections.IList) new object[]{(APersistentVector) RT.vector(new object[]{Symbol.intern((string) null, "state"), (APersistentMap) RT.mapUniqueKeys(Keyword.intern((string) null, "keys"), (APersistentVector) RT.vector(new object[]{Symbol.intern((string) null, "pos")}))})}), Keyword.intern((string) null, "doc"), "客户端因 unknown cards 无法正确检测无主牌玩家，从 move 补偿 state 中缺失的 hint-main-cards 状态。\n   保存当前 next-act/next-pos/round-winner-pos 到 after-hint-main-cards，以便 hint 处理完后恢复。", Keyword.intern((string) null, "source-span"), (APersistentMap) RT.mapUniqueKeys(Keyword.intern((string) null, "start-line"), (Object) 1314, Keyword.intern((string) null, "start-column"), (Object) 2, Keyword.intern((string) null, "end-line"), (Object) 1325, Keyword.intern((string) null, "end-column"), (Object) 92), Keyword.intern((string) null, "column"), (Object) 2, Keyword.intern((string) null, "line"), (Object) 1314, Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc")));
            return;
        }
    }
}
