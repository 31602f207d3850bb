/*
 * core_expr_133.eval binds a ChallengersAfterBossOpener to
 * nornerio.eqw.core/open-challengers-after-boss and attaches its metadata. RaiseWindowOnPlayCloser
 * calls that Var when the boss plays while the boss's own window is open. core_expr_134.eval has
 * an empty body and changes nothing.
 */
namespace nornerio.eqw
{
    public static class core_expr_133
    {
        public static void eval()
        {
            {
                clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.eqw.core", "open-challengers-after-boss");
                // RaiseWindowOnPlayCloser reads this Var's root when it is called, so the binding
                // must come first; a later eval puts a new stateless instance in its place.
                fnVar.bindRoot(new ChallengersAfterBossOpener());
                // The arglist destructures boss and players-num from state and takes order. This
                // mirrors what ChallengersAfterBossOpener reads, with order matched against
                // :sequential or :dealer-first. A doc string and the source position are also
                // recorded.
                fnVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "boss"), clojure.lang.Symbol.intern(null, "players-num")}), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "state")}), clojure.lang.Symbol.intern(null, "order")})}), clojure.lang.Keyword.intern(null, "doc"), "关闭庄家加注窗口后，按 order 模式开启闲家窗口。", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), 2090, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 2099, clojure.lang.Keyword.intern(null, "end-column"), 21}), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 2090, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc" }));
            }
        }
    }

    public static class core_expr_134
    {
        /// <summary>
        /// Has an empty body, so calling it does nothing.
        /// </summary>
        public static void eval()
        {
        }
    }
}
