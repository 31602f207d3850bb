/*
 * Binds meta-game to a MetaGameConstructorCaller and gives the var its documentation metadata.
 */
namespace norsavel.meta_game
{
public static class core_expr_20
{
public static void eval()
{
clojure.lang.Var metaGameVar = clojure.lang.RT.var("norsavel.meta-game.core", "meta-game");
// The caller reads ->MetaGame's root on every call, so meta-game follows any later rebinding of
// ->MetaGame.
metaGameVar.bindRoot(new MetaGameConstructorCaller());
// The metadata declares one arity, [sub-game properties history], along with a doc string and the
// source position. Tools such as doc read these entries; they do not change how the function runs.
metaGameVar.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object [] {clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(new object [] {(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object [] {clojure.lang.Symbol.intern(null, "sub-game"), clojure.lang.Symbol.intern(null, "properties"), clojure.lang.Symbol.intern(null, "history")})})), clojure.lang.Keyword.intern(null, "doc"), "MetaGame constructor.", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object [] {clojure.lang.Keyword.intern(null, "start-line"), 294, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 297, clojure.lang.Keyword.intern(null, "end-column"), 44}), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 294, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc"})));
}
}
}
