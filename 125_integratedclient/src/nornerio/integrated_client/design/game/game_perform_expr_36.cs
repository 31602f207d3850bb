/*
 * Binds money-change-timeline in the game-perform namespace to a new MoneyChangeTimeline and
 * records metadata for one arity of three arguments (raw-money-change, sn and idx), plus a doc
 * string and source position.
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
/// Registers money-change-timeline with the arguments raw-money-change, sn and idx.
/// </summary>
public static class game_perform_expr_36 {
public static void Define() {
// The default money-change display is looked up through this var name.
Var definedVar = RT.var("nornerio.integrated-client.design.game.game-perform", "money-change-timeline");
// bindRoot changes the root for every thread that has no thread binding of its own, so callers
// that resolve the var afterwards get this instance.
definedVar.bindRoot(new MoneyChangeTimeline());
// The doc calls this the default money-change timeline, with a flying-heart animation;
// mapUniqueKeys expects its keys to be distinct, which holds for the keys listed here.
definedVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new Object[]{LazilyPersistentVector.create((IList)new Object[]{Symbol.intern((string)null, "raw-money-change"), Symbol.intern((string)null, "sn"), Symbol.intern((string)null, "idx")})}), Keyword.intern(null, "doc"), "默认的 money-change timeline（飞心动画）。", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 456, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 465, Keyword.intern(null, "end-column"), 96), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 456, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"));
}
}
}
