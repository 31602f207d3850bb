/// <summary>
/// One-argument predicate returning (sub-map? pattern value) from nornerio.gd.core with the
/// captured pattern first. The result is unchanged, so a truthy non-boolean passes through as is.
/// </summary>
public class SubMapFilter : clojure.lang.AFunction {
    internal static clojure.lang.Var SubMapVar;
    internal object pattern;
    static SubMapFilter()
    {
        SubMapVar = clojure.lang.RT.var("nornerio.gd.core", "sub-map?");
    }
    public SubMapFilter()
    {
    }
    public override object invoke(object value)
    {
        return ((clojure.lang.IFn)SubMapVar.getRawRoot()).invoke(pattern, value);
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
