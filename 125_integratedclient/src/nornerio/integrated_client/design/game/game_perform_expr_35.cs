/*
 * Defines the money-view-db-tx var with a MoneyViewDbTx instance as its root. The money timeline
 * builders read this var at call time, so it needs this root before those timelines are built. The
 * metadata marks it private, names its one argument raw-money-change, and carries a doc string
 * about the [:game-view :money] update.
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
public static class game_perform_expr_35 {
public static void Define() {
Var definedVar = RT.var("nornerio.integrated-client.design.game.game-perform", "money-view-db-tx");
definedVar.bindRoot(new MoneyViewDbTx());
// The private flag only limits resolving the symbol from other Clojure namespaces. The C# callers
// reach the var directly through RT.var by its full name.
definedVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "arglists"), PersistentList.create((IList)new Object[]{LazilyPersistentVector.create((IList)new Object[]{Symbol.intern((string)null, "raw-money-change")})}), Keyword.intern(null, "doc"), "生成更新 [:game-view :money] 的 db-tx hyperlink，\n   记录各玩家当前已显示的悟性余额。", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 447, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 454, Keyword.intern(null, "end-column"), 52), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 447, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"));
}
}
}
