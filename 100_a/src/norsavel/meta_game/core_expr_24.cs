/*
 * Binds merge-summary-styles to a MergeSummaryStyles instance and attaches its arglists, doc and
 * source position.
 */
namespace norsavel.meta_game
{
public static class core_expr_24
{
public static void eval()
{
clojure.lang.Var mergeSummaryStylesVar = clojure.lang.RT.var("norsavel.meta-game.core", "merge-summary-styles");
// The same instance serves every call; the reducer it uses is built fresh on each call with
// source-position metadata attached.
mergeSummaryStylesVar.bindRoot(new MergeSummaryStyles());
// The arglists declare one argument, rounds-records, a sequence of round records whose first
// element supplies the :players count.
mergeSummaryStylesVar.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object [] {clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(new object [] {(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object [] {clojure.lang.Symbol.intern(null, "rounds-records")})})), clojure.lang.Keyword.intern(null, "doc"), "将 rounds-records 中各子局的 styles 合并", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object [] {clojure.lang.Keyword.intern(null, "start-line"), 326, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 332, clojure.lang.Keyword.intern(null, "end-column"), 27}), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 326, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc"})));
}
}
}
