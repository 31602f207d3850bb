/*
 * Binds update-summary-rounds to an UpdateSummaryRounds instance and attaches its arglists, doc
 * and source position.
 */
namespace norsavel.meta_game
{
public static class core_expr_23
{
public static void eval()
{
clojure.lang.Var updateSummaryRoundsVar = clojure.lang.RT.var("norsavel.meta-game.core", "update-summary-rounds");
// Binding the root makes this one instance visible to every thread without a binding of its own.
// It keeps no state between calls, since each call builds a fresh RecordRoundAppender.
updateSummaryRoundsVar.bindRoot(new UpdateSummaryRounds());
// The arglists show the destructuring the function performs itself: a map named _meta-game whose
// :history key is read, followed by new-sub-game.
updateSummaryRoundsVar.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object [] {clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(new object [] {(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object [] {(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object [] {clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object [] {clojure.lang.Symbol.intern(null, "history")}), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "_meta-game")}), clojure.lang.Symbol.intern(null, "new-sub-game")})})), clojure.lang.Keyword.intern(null, "doc"), "update rounds data of summary,not update final data.\n  final summary need score but score need rounds of summary, so here only update rounds of summary", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object [] {clojure.lang.Keyword.intern(null, "start-line"), 315, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 324, clojure.lang.Keyword.intern(null, "end-column"), 67}), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 315, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc"})));
}
}
}
