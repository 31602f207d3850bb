/*
 * Adds a GameOperationMethod to update-game for :game-operation; the var must already hold a
 * MultiFn.
 */
namespace nornerio.card_game;

using clojure.lang;

public static class core_expr_17
{
    public static void Register()
    {
        Var v = RT.var("nornerio.card-game.core", "update-game");
        ((MultiFn)v.getRawRoot()).addMethod(Keyword.intern(null, "game-operation"), new GameOperationMethod());
    }
}
