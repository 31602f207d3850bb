/*
 * Installs a PlayerRaiseWindowCloser as the root of the
 * nornerio.eqw.core/close-player-raise-window Var and attaches its metadata. Until eval runs, the
 * openers and RaiseWindowOnPlayCloser, which read this Var's root on each call, find no function
 * bound there.
 */
namespace nornerio.eqw
{
    public static class core_expr_128
    {
        public static void eval()
        {
            {
                clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.eqw.core", "close-player-raise-window");
                // bindRoot replaces any earlier root, so each eval call installs a fresh instance;
                // the closer keeps no state between calls.
                fnVar.bindRoot(new PlayerRaiseWindowCloser());
                // The metadata records one arglist: a state map destructured for boss, players-num
                // and raise-config, plus a pos argument. These are the same keys
                // PlayerRaiseWindowCloser reads. The map also holds a doc string and the source
                // position, for tooling.
                fnVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "boss"), clojure.lang.Symbol.intern(null, "players-num"), clojure.lang.Symbol.intern(null, "raise-config")}), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "state")}), clojure.lang.Symbol.intern(null, "pos")})}), clojure.lang.Keyword.intern(null, "doc"), "关闭单个玩家的加注窗口并实时重算 raise-muls。\n   coop 下若刚关窗玩家所属阵营已注定失败（全员关窗且无人 acted），\n   对方阵营继续选择也无意义，一并关闭其所有窗口。", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), 2008, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 2021, clojure.lang.Keyword.intern(null, "end-column"), 33}), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 2008, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc" }));
            }
        }
    }
}
