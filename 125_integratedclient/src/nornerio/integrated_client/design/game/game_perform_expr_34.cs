/*
 * Binds the game-end-timeline var in the game-perform namespace to a new GameEndTimeline and
 * attaches metadata describing one arity that takes sn, plus a doc string and its source position.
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
/// Registers game-end-timeline, taking only sn.
/// </summary>
public static class game_perform_expr_34 {
/// <summary>
/// Running Define again makes a fresh GameEndTimeline and swaps it in as the root, and nothing here
/// guards against repeat calls.
/// </summary>
public static void Define() {
// The doc metadata records that this marker is kept apart from game-money-change so the
// performance still closes without a balance.
Var definedVar = RT.var("nornerio.integrated-client.design.game.game-perform", "game-end-timeline");
definedVar.bindRoot(new GameEndTimeline());
// setMeta replaces the var's whole metadata map, so keys set elsewhere are dropped; the doc says
// the final-timeline? flag ends the performance once every timeline has played.
definedVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new Object[]{LazilyPersistentVector.create((IList)new Object[]{Symbol.intern((string)null, "sn")})}), Keyword.intern(null, "doc"), "游戏结束标记。final-timeline? 使演出在所有 timeline 播完后自动结束。\n   独立于 game-money-change，保证无 balance 时也能结束演出。", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 435, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 443, Keyword.intern(null, "end-column"), 27), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 435, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"));
}
}
}
