/*
 * Declares the MetaGame record's two factory vars, loads and imports the record class, then binds
 * each factory var to its function and gives it arglists and doc metadata. The declare step must
 * come first, and the later setMeta calls then replace its metadata.
 */
namespace norsavel.meta_game
{
public static class core_expr_19
{
public static void eval()
{
// setMeta replaces the whole map, so the declared flag set here is gone once the arglists metadata
// below is set on the same var.
clojure.lang.RT.var("norsavel.meta-game.core", "->MetaGame").setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object [] {clojure.lang.Keyword.intern(null, "declared"), true, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc"})));
clojure.lang.RT.var("norsavel.meta-game.core", "map->MetaGame").setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object [] {clojure.lang.Keyword.intern(null, "declared"), true, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc"})));
// Touching the type forces the record class to load before its name is imported into the current
// namespace.
_ = typeof(norsavel.meta_game.core.MetaGame);
// The short name MetaGame is imported into whichever namespace is current when eval runs.
clojure.lang.Compiler.CurrentNamespace.importClass(typeof(norsavel.meta_game.core.MetaGame));
// RT.var returns the same interned var named above, so this root and metadata land on that var.
clojure.lang.Var positionalFactoryVar = clojure.lang.RT.var("norsavel.meta-game.core", "->MetaGame");
// The positional factory takes exactly three arguments, in the order sub-game, properties,
// history.
positionalFactoryVar.bindRoot(new PositionalMetaGameFactory());
// The arglists list holds one vector, so the var shows a single arity, and the map carries no
// declared key.
positionalFactoryVar.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object [] {clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(new object [] {(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object [] {clojure.lang.Symbol.intern(null, "sub-game"), clojure.lang.Symbol.intern(null, "properties"), clojure.lang.Symbol.intern(null, "history")})})), clojure.lang.Keyword.intern(null, "doc"), "Positional factory function for class norsavel.meta_game.core.MetaGame.", clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc"})));
clojure.lang.Var mapFactoryVar = clojure.lang.RT.var("norsavel.meta-game.core", "map->MetaGame");
// Declares both factory vars with file metadata first, so references to them resolve before they
// are bound below.
mapFactoryVar.bindRoot(new MapMetaGameFactory());
// A single-argument arglist, matching the doc string's map of keywords to field values; this map
// also replaces the earlier declared metadata.
mapFactoryVar.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object [] {clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(new object [] {(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object [] {clojure.lang.Symbol.intern(null, "m__23527__auto__")})})), clojure.lang.Keyword.intern(null, "doc"), "Factory function for class norsavel.meta_game.core.MetaGame, taking a map of keywords to field values.", clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc"})));
_ = typeof(norsavel.meta_game.core.MetaGame);
}
}
}
