/*
 * Binds reset-offline-timeout in nornerio.card-game.core to an UpdateFlagsFn instance and attaches
 * metadata: arglists [game delta], a doc text saying it resets the offline and timeout status, and
 * its source position. Rebinding the root replaces any earlier function for later callers.
 */
namespace nornerio.card_game;

using System.Collections;
using clojure.lang;

public static class core_expr_15
{
    public static void Define()
    {
        Var v = RT.var("nornerio.card-game.core", "reset-offline-timeout");
        v.bindRoot(new UpdateFlagsFn());
        v.setMeta((IPersistentMap)((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[]{RT.vector(Symbol.intern(null, "game"), Symbol.intern(null, "delta"))}), Keyword.intern(null, "doc"), "重置离线和超时状态。", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 71, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 76, Keyword.intern(null, "end-column"), 55), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 71, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game/core.clj")));
    }
}
