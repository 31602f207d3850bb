/*
 * Defines update-game-operation by binding its var root to a new UpdateGameOperationFn and
 * attaching arglists, a doc string and source metadata.
 */
namespace nornerio.card_game;

using System.Collections;
using clojure.lang;

public static class core_expr_16
{
    /// <summary>
    /// Registers the var at load time. The game-operation multimethod branch resolves it through
    /// this var.
    /// </summary>
    public static void Define()
    {
        Var v = RT.var("nornerio.card-game.core", "update-game-operation");
        // GameLatestMethod reads this root on every call and passes it the game and the result of
        // op->game-operation, so a later rebinding takes effect on the next call.
        v.bindRoot(new UpdateGameOperationFn());
        // The doc says it updates game-operation, covering both the operation record and its
        // status.
        v.setMeta((IPersistentMap)((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[]{RT.vector(Symbol.intern(null, "game"), Symbol.intern(null, "delta"))}), Keyword.intern(null, "doc"), "更新 game-operation，包括 operation 记录和状态。", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 82, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 98, Keyword.intern(null, "end-column"), 20), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 82, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game/core.clj")));
    }
}
