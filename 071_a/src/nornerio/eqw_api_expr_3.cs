using clojure.lang;
using Magic;

namespace nornerio
{

    public static class eqw_api_expr_5
    {

        /// <summary>
        /// This adds the :prisavio dispatch value to the shared setup-game multimethod. A second
        /// registration for the same keyword replaces the earlier handler.
        /// </summary>
        public static void eval()
        {
            ((clojure.lang.MultiFn)(RT.var("norsavel.game-protocols.game", "setup-game")).getRawRoot()).addMethod((object)(Keyword.intern((string)null, "prisavio")), (clojure.lang.IFn)(new SetupGameFunction()));
        }

    }

}

/// <summary>
/// This forwards the one properties argument to nornerio.eqw-api/setup-game. The root is read on
/// every call, so a redefinition of that Var takes effect without re-registering.
/// </summary>
public class SetupGameFunction : clojure.lang.AFunction
{
    static SetupGameFunction()
    {
        SetupGameVar = RT.var("nornerio.eqw-api", "setup-game");
    }

    public SetupGameFunction()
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
