/*
 * Adds InGamesMethod to the update-game multimethod for dispatch value :op-id/in-games;
 * update-game must already hold a MultiFn.
 */
namespace nornerio.card_game;

using clojure.lang;

public static class core_expr_26
{
    public static void Register()
    {
        Var v = RT.var("nornerio.card-game.core", "update-game");
        ((MultiFn)v.getRawRoot()).addMethod(Keyword.intern("op-id", "in-games"), new InGamesMethod());
    }
}
