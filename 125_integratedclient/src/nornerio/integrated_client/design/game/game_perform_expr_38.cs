/*
 * Binds game-balance-timeline in the game-perform namespace to a new GameBalanceTimeline and
 * attaches metadata with one arity (raw-money-change, sn, idx), a doc string and the source
 * position.
 */
using System;
using System.Collections;
using Var = clojure.lang.Var;
using RT = clojure.lang.RT;
using Keyword = clojure.lang.Keyword;
using Symbol = clojure.lang.Symbol;
using IPersistentMap = clojure.lang.IPersistentMap;
using LazilyPersistentVector = clojure.lang.LazilyPersistentVector;
using PersistentList = clojure.lang.PersistentList;

namespace nornerio.integrated_client.design.game {
/// <summary>
/// Registers game-balance-timeline for game-finish changes.
/// </summary>
public static class game_perform_expr_38 {
public static void Define() {
// Callers receive null from this var when users-change is absent.
Var definedVar = RT.var("nornerio.integrated-client.design.game.game-perform", "game-balance-timeline");
// Each Define call builds a new instance, and an earlier GameBalanceTimeline bound to this var is
// not reused.
definedVar.bindRoot(new GameBalanceTimeline());
// The doc ties this timeline to game-finish changes and a settlement panel; setMeta overwrites
// rather than merges, so any new metadata key has to be added to this map.
definedVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new Object[]{LazilyPersistentVector.create((IList)new Object[]{Symbol.intern((string)null, "raw-money-change"), Symbol.intern((string)null, "sn"), Symbol.intern((string)null, "idx")})}), Keyword.intern(null, "doc"), "game-finish 类型的专用 timeline（结算面板）。", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 478, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 501, Keyword.intern(null, "end-column"), 81), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 478, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"));
}
}
}
