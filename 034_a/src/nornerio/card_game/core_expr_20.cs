/*
 * Binds update-countdown in nornerio.card-game.core to an UpdateCountdownFn instance and attaches
 * metadata: arglists [game delta], a doc text saying it updates the countdown, both its record and
 * its status, and the source position. Each evaluation replaces the root with a new instance.
 */
namespace nornerio.card_game;

using System.Collections;
using clojure.lang;

public static class core_expr_20
{
    public static void Define()
    {
        Var v = RT.var("nornerio.card-game.core", "update-countdown");
        v.bindRoot(new UpdateCountdownFn());
        v.setMeta((IPersistentMap)((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[]{RT.vector(Symbol.intern(null, "game"), Symbol.intern(null, "delta"))}), Keyword.intern(null, "doc"), "更新 countdown，包括 countdown 记录和状态。", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 111, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 123, Keyword.intern(null, "end-column"), 19), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 111, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game/core.clj")));
    }
}
