/*
 * Registers SetupGameMetaDispatch as setup-game's method for the dispatch value :meta.
 */
namespace norsavel.meta_game
{
public static class core_expr_21
{
public static void eval()
{
((clojure.lang.MultiFn)(clojure.lang.RT.var("norsavel.game-protocols.game", "setup-game")).getRawRoot()).addMethod(clojure.lang.Keyword.intern(null, "meta"), new SetupGameMetaDispatch());
}
}
}
