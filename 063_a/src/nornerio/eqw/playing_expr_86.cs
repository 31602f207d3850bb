/*
 * Binds order-by-strength in nornerio.eqw.playing to a new OrderByStrengthFunction and sets its
 * arglists and doc. It also defines a second step, playing_expr_87, whose Bind has an empty body.
 */
using clojure.lang;
using System;
namespace nornerio.eqw
{
    public static class playing_expr_86 {
        /// <summary>
        /// Every call replaces the var's root with a fresh OrderByStrengthFunction instance.
        /// </summary>
        public static void Bind() {
            Var v;
            // Binds the playing order-by-strength var to this delegate, with its doc metadata.
            v = RT.var("nornerio.eqw.playing", "order-by-strength");
            v.bindRoot(new OrderByStrengthFunction());
            // Unlike hint-main-counts-entries and advance-normal-play, this metadata has no
            // :private key, so the var stays public; its one arglist is [state cards-vec].
            v.setMeta((IPersistentMap) ((APersistentMap) RT.mapUniqueKeys(Keyword.intern((string) null, "arglists"), PersistentList.create((System.Collections.IList) new object[]{(APersistentVector) RT.vector(new object[]{Symbol.intern((string) null, "state"), Symbol.intern((string) null, "cards-vec")})}), Keyword.intern((string) null, "doc"), "根据牌型强度排序牌张集合 `cards-vec`\n   输入:\n   - `state`: 游戏状态\n   - `cards-vec`: 可能打出的牌组组合", Keyword.intern((string) null, "source-span"), (APersistentMap) RT.mapUniqueKeys(Keyword.intern((string) null, "start-line"), (Object) 1500, Keyword.intern((string) null, "start-column"), (Object) 2, Keyword.intern((string) null, "end-line"), (Object) 1506, Keyword.intern((string) null, "end-column"), (Object) 44), Keyword.intern((string) null, "column"), (Object) 2, Keyword.intern((string) null, "line"), (Object) 1500, Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc")));
            return;
        }
    }

    /// <summary>
    /// Binds nothing; this keeps the numbering of the binding sequence.
    /// </summary>
    public static class playing_expr_87 {
        /// <summary>
        /// Calling it changes no var and has no effect.
        /// </summary>
        public static void Bind() {
        }
    }
}
