/*
 * core_expr_131.eval binds a NextSequentialPlayerOpener to
 * nornerio.eqw.core/open-next-sequential-player and attaches its metadata. RaiseWindowOnPlayCloser
 * calls that Var in :sequential order. core_expr_132.eval in this file has an empty body and
 * changes nothing.
 */
namespace nornerio.eqw
{
    public static class core_expr_131
    {
        public static void eval()
        {
            {
                clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.eqw.core", "open-next-sequential-player");
                // RaiseWindowOnPlayCloser reads this Var's root when it is called, so the binding
                // must be in place before any :sequential play reaches it.
                fnVar.bindRoot(new NextSequentialPlayerOpener());
                // The arglist destructures boss and players-num from state and takes pos. These
                // are the same two map keys NextSequentialPlayerOpener reads. A doc string and the
                // source position are also recorded.
                fnVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "boss"), clojure.lang.Symbol.intern(null, "players-num")}), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "state")}), clojure.lang.Symbol.intern(null, "pos")})}), clojure.lang.Keyword.intern(null, "doc"), "sequential 模式下关闭当前玩家窗口后，开启下一个闲家的窗口。\n   若无下一个闲家则不额外操作。", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), 2067, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 2074, clojure.lang.Keyword.intern(null, "end-column"), 15}), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 2067, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc" }));
            }
        }
    }

    public static class core_expr_132
    {
        /// <summary>
        /// Has an empty body, so calling it does nothing.
        /// </summary>
        public static void eval()
        {
        }
    }
}
