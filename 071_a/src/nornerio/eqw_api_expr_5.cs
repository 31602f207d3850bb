using clojure.lang;
using Magic;

/// <summary>
/// This is the :sdh setup handler. It delegates to nornerio.eqw-api/setup-game with the properties
/// map unchanged, and reports arity 1 only.
/// </summary>
public class SdhSetupGameFunction : clojure.lang.AFunction
{
    static SdhSetupGameFunction()
    {
        SetupGameVar = RT.var("nornerio.eqw-api", "setup-game");
    }

    public SdhSetupGameFunction()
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

    public static class eqw_api_expr_7
    {

        public static void eval()
        {
            ((clojure.lang.MultiFn)(RT.var("norsavel.game-protocols.game", "setup-game")).getRawRoot()).addMethod((object)(Keyword.intern((string)null, "sdh")), (clojure.lang.IFn)(new SdhSetupGameFunction()));
        }

    }

}
