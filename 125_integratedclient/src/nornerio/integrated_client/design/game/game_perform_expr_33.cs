/*
 * Defines the game-result-timeline var in the game-perform namespace. Its root is set to a new
 * SubGameResultBuilder, and metadata is attached describing a single argument list with two
 * destructured maps: design keys f-sub-game-summary and f-sub-game-type, then sn and state.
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
public static class game_perform_expr_33 {
public static void Define() {
Var definedVar = RT.var("nornerio.integrated-client.design.game.game-perform", "game-result-timeline");
// RT.var interns the var if it does not exist yet, and bindRoot replaces any earlier root value.
definedVar.bindRoot(new SubGameResultBuilder());
// setMeta replaces the var's whole metadata map, so only the arglists, location and file entries
// given here remain afterwards.
definedVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new Object[]{LazilyPersistentVector.create((IList)new Object[]{RT.mapUniqueKeys(Keyword.intern("design", "keys"), LazilyPersistentVector.create((IList)new Object[]{Symbol.intern((string)null, "f-sub-game-summary"), Symbol.intern((string)null, "f-sub-game-type")})), RT.mapUniqueKeys(Keyword.intern(null, "keys"), LazilyPersistentVector.create((IList)new Object[]{Symbol.intern((string)null, "sn"), Symbol.intern((string)null, "state")}))})}), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 421, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 433, Keyword.intern(null, "end-column"), 30), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 421, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"));
}
}
}
