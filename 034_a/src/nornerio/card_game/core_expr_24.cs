/*
 * Adds an SseOpenMethod to update-game for :sse-open; run only after core_expr_0 has created the
 * MultiFn.
 */
namespace nornerio.card_game;

using clojure.lang;

public static class core_expr_24
{
    public static void Register()
    {
        Var v = RT.var("nornerio.card-game.core", "update-game");
        ((MultiFn)v.getRawRoot()).addMethod(Keyword.intern(null, "sse-open"), new SseOpenMethod());
    }
}
