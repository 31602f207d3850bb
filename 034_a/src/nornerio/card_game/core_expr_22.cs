/*
 * Adds a ReadyMethod to update-game under :ready; update-game must already be a MultiFn.
 */
namespace nornerio.card_game;

using clojure.lang;

public static class core_expr_22
{
    public static void Register()
    {
        Var v = RT.var("nornerio.card-game.core", "update-game");
        ((MultiFn)v.getRawRoot()).addMethod(Keyword.intern(null, "ready"), new ReadyMethod());
    }
}
