/*
 * Registers EdhSetupGameFunction as the :edh method of the shared setup-game multimethod; it hands
 * the properties straight to nornerio.eqw-api/setup-game. The file also defines three expression
 * classes whose eval does nothing. ExpressionLoader.Initialize calls all four evals, so only the
 * :edh registration has any effect.
 */
using clojure.lang;
using Magic;

public class EdhSetupGameFunction : clojure.lang.AFunction
{
    static EdhSetupGameFunction()
    {
        SetupGameVar = RT.var("nornerio.eqw-api", "setup-game");
    }

    public EdhSetupGameFunction()
    {
    }

    public override object invoke(object properties)
    {
        // The root is looked up at call time, so a new definition of nornerio.eqw-api/setup-game
        // applies to :edh at once.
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

    public static class eqw_api_expr_8
    {

        /// <summary>
        /// This registers :edh on the setup-game multimethod. The multimethod must already exist in
        /// norsavel.game-protocols.game, or the cast of the raw root fails.
        /// </summary>
        public static void eval()
        {
            ((clojure.lang.MultiFn)(RT.var("norsavel.game-protocols.game", "setup-game")).getRawRoot()).addMethod((object)(Keyword.intern((string)null, "edh")), (clojure.lang.IFn)(new EdhSetupGameFunction()));
        }

    }

    /// <summary>
    /// Empty body; calling it has no effect, as with _10 and _11.
    /// </summary>
    public static class eqw_api_expr_9
    {

        public static void eval()
        {
        }

    }

    public static class eqw_api_expr_10
    {

        public static void eval()
        {
        }

    }

    public static class eqw_api_expr_11
    {

        public static void eval()
        {
        }

    }

}
