/// <summary>
/// Scales every value of the dig-combi-&gt;multplier map by digMultiplier, using update-map-vals
/// with a partially applied multiply. Both var roots are read on each call, so rules_expr_0 and
/// rules_expr_1 must have bound them first, which Initialize does in that order.
/// </summary>
public class DigMultiplierConfigFn : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Var PartialVar;
    internal static global::clojure.lang.Var UpdateMapValsVar;
    internal static global::clojure.lang.Var MultiplyVar;
    internal static global::clojure.lang.Var DigCombiMultiplierVar;
    static DigMultiplierConfigFn()
    {
        PartialVar = global::clojure.lang.RT.var("clojure.core", "partial");
        UpdateMapValsVar = global::clojure.lang.RT.var("nornerio.eqw.rules", "update-map-vals");
        MultiplyVar = global::clojure.lang.RT.var("clojure.core", "*");
        DigCombiMultiplierVar = global::clojure.lang.RT.var("nornerio.eqw.rules", "dig-combi->multplier");
    }
    public DigMultiplierConfigFn()
    {
    }
    public override object invoke(object digMultiplier)
    {
        // With the map bound in rules_expr_0, digMultiplier 2 turns the values 1, 2 and 4 for
        // :single, :pair-flush and :tractor into 2, 4 and 8. The descriptor keys stay unchanged.
        return ((global::clojure.lang.IFn)global::DigMultiplierConfigFn.UpdateMapValsVar.getRawRoot()).invoke(global::DigMultiplierConfigFn.DigCombiMultiplierVar.getRawRoot(), ((global::clojure.lang.IFn)global::DigMultiplierConfigFn.PartialVar.getRawRoot()).invoke(global::DigMultiplierConfigFn.MultiplyVar.getRawRoot(), digMultiplier));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
