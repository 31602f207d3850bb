/*
 * Runs advance and then, only when the move itself carries a truthy :post-compatible-effects
 * value, passes the advanced state and that value to update-compatible. If the key is missing, nil
 * or false, the advanced state is returned unchanged. advance is read from its var on each call,
 * so whatever is bound there decides the first step.
 */
using clojure.lang;

public class AdvanceWithCompatibleFunction : AFunction
{
    internal static Var UpdateCompatibleVar;
    internal static Var AdvanceVar;
    internal static Keyword PostCompatibleEffectsKey;

    static AdvanceWithCompatibleFunction()
    {
        AdvanceWithCompatibleFunction.PostCompatibleEffectsKey = RT.keyword((string)null, "post-compatible-effects");
        AdvanceWithCompatibleFunction.UpdateCompatibleVar = RT.var("nornerio.eqw", "update-compatible");
        AdvanceWithCompatibleFunction.AdvanceVar = RT.var("nornerio.eqw", "advance");
    }

    public AdvanceWithCompatibleFunction()
    {
    }

    /// <summary>
    /// advance always runs first, so update-compatible sees the advanced state and never the input
    /// state.
    /// </summary>
    public override object invoke(object state, object move)
    {
        object advanced = ((IFn)AdvanceWithCompatibleFunction.AdvanceVar.getRawRoot()).invoke(state, move);
        // The effects come from the move, not from the state.
        object effects = (object)AdvanceWithCompatibleFunction.PostCompatibleEffectsKey.invoke(move);
        object result;
        if (!RT.booleanCast(effects))
        {
            result = advanced;
        }
        else
        {
            object compatibleEffects = effects;
            result = ((IFn)AdvanceWithCompatibleFunction.UpdateCompatibleVar.getRawRoot()).invoke(advanced, compatibleEffects);
        }
        return result;
    }

    /// <summary>
    /// Reports support for exactly two arguments.
    /// </summary>
    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }
}
