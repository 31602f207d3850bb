/*
 * Forwards the one properties argument to nornerio.eqw-api/setup-game, reading that Var's root at
 * each call. eqw_api_expr_6.eval adds this handler to the shared setup-game multimethod under
 * :eqw.
 */
using clojure.lang;
using Magic;

public class EqwSetupGameFunction : clojure.lang.AFunction
{
    static EqwSetupGameFunction()
    {
        SetupGameVar = RT.var("nornerio.eqw-api", "setup-game");
    }

    public EqwSetupGameFunction()
    {
    }

    public override object invoke(object properties)
    {
        return ((IFn)SetupGameVar.getRawRoot()).invoke(properties);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }

    internal static Var SetupGameVar;
}

namespace nornerio
{

    public static class eqw_api_expr_6
    {

        public static void eval()
        {
            ((clojure.lang.MultiFn)(RT.var("norsavel.game-protocols.game", "setup-game")).getRawRoot()).addMethod((object)(Keyword.intern((string)null, "eqw")), (clojure.lang.IFn)(new EqwSetupGameFunction()));
        }

    }

}
