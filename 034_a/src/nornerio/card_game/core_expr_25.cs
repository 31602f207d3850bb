/*
 * Adds an SseCloseMethod to update-game for :sse-close; adding again for the same value replaces
 * the earlier method.
 */
namespace nornerio.card_game;

using clojure.lang;

public static class core_expr_25
{
    public static void Register()
    {
        Var v = RT.var("nornerio.card-game.core", "update-game");
        ((MultiFn)v.getRawRoot()).addMethod(Keyword.intern(null, "sse-close"), new SseCloseMethod());
    }
}
