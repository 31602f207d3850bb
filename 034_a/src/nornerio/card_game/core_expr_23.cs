/*
 * Adds a ManagedMethod to update-game under :managed; update-game must already hold a MultiFn
 * instance.
 */
namespace nornerio.card_game;

using clojure.lang;

public static class core_expr_23
{
    public static void Register()
    {
        Var v = RT.var("nornerio.card-game.core", "update-game");
        ((MultiFn)v.getRawRoot()).addMethod(Keyword.intern(null, "managed"), new ManagedMethod());
    }
}
