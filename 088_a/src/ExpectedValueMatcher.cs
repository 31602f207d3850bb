/*
 * One-argument predicate that applies clojure.core/= to its argument and the Expected field;
 * PartitionByValue uses it to pick out conditions equal to a value.
 */
using clojure.lang;

public class ExpectedValueMatcher : AFunction
{
    internal static Var EqualsVar;
    internal object Expected;
    static ExpectedValueMatcher()
    {
        EqualsVar = RT.var("clojure.core", "=");
    }
    public override object invoke(object cond)
    {
        return ((IFn)EqualsVar.getRawRoot()).invoke(cond, Expected);
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}
