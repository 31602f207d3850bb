using clojure.lang;
using Magic;

public static class ExpressionLoader
{
    public static void Initialize()
    {
        // The calls run top to bottom; eqw_api_expr_5 through _8 each add a method to the
        // setup-game multimethod, and _9 to _11 do nothing.
        nornerio.integrated_client_expr_34.eval();
        nornerio.eqw_api_expr_2.eval();
        nornerio.eqw_api_expr_3.eval();
        nornerio.eqw_api_expr_4.eval();
        nornerio.eqw_api_expr_5.eval();
        nornerio.eqw_api_expr_6.eval();
        nornerio.eqw_api_expr_7.eval();
        nornerio.eqw_api_expr_8.eval();
        nornerio.eqw_api_expr_9.eval();
        nornerio.eqw_api_expr_10.eval();
        nornerio.eqw_api_expr_11.eval();
    }
}

public class RequireReferFunction : AFunction
{
    static RequireReferFunction()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public RequireReferFunction()
    {
    }
    /// <summary>
    /// Refers clojure.core and loads the game protocols, the eqw utils and the eqw game.
    /// </summary>
    public override object invoke()
    {
        ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
        // Each vector is a libspec [namespace :as alias], so the aliases game, utils and eqw are
        // set up in the current namespace; require's own result is returned.
        return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "norsavel.game-protocols.game"), Keyword.intern(null, "as"), Symbol.intern(null, "game")), RT.vector(Symbol.intern(null, "nornerio.eqw.utils"), Keyword.intern(null, "as"), Symbol.intern(null, "utils")), RT.vector(Symbol.intern(null, "nornerio.eqw"), Keyword.intern(null, "as"), Symbol.intern(null, "eqw")));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }

        return true;
    }

    internal static Var ReferVar;

    internal static Var RequireVar;
}

public class StateUpdateFunction : AFunction
{
    static StateUpdateFunction()
    {
        DerefVar = RT.var("clojure.core", "deref");
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public StateUpdateFunction()
    {
    }
    public override object invoke()
    {
        // The *loaded-libs* Var holds a ref, so deref yields that ref and commute conjs the symbol
        // into its set; commute needs a running transaction.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.eqw-api"));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }

        return true;
    }

    internal static Var DerefVar;

    internal static Var CommuteVar;

    internal static Var ConjVar;
}
