/*
 * Binds a RaiseWindowOnPlayCloser instance as the root of close-raise-window-on-play in
 * nornerio.eqw.core, then replaces that var's metadata.
 */
namespace nornerio.eqw
{
    public static class core_expr_135
    {
        /// <summary>
        /// Must run before the var is called, because callers that resolve it earlier do not see
        /// this instance.
        /// </summary>
        public static void eval()
        {
            {
                clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.eqw.core", "close-raise-window-on-play");
                fnVar.bindRoot(new RaiseWindowOnPlayCloser());
                // The arglists record a state map destructured for can-raise?, boss and
                // raise-config and also kept whole as state, plus pos. The Chinese doc string says
                // that playing a card closes that player's raise window and that the order mode
                // decides what opens next. When the boss plays, the others open according to the
                // order; when anyone else plays, the next player opens only in sequential mode.
                fnVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "can-raise?"), clojure.lang.Symbol.intern(null, "boss"), clojure.lang.Symbol.intern(null, "raise-config")}), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "state")}), clojure.lang.Symbol.intern(null, "pos")})}), clojure.lang.Keyword.intern(null, "doc"), "玩家出牌时关闭其加注窗口。根据 order 模式决定后续行为：\n   - 庄家出牌：关闭庄家，按 order 开启闲家\n   - 闲家出牌：sequential 开下一个，其他仅关闭该闲家", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), 2120, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 2136, clojure.lang.Keyword.intern(null, "end-column"), 21}), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 2120, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc" }));
            }
        }
    }
}
