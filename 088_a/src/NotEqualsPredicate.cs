/*
 * One-argument predicate that is true when its argument is not= to Expected; PartitionByValue uses
 * it to collect the conditions that differ from a value.
 */
using clojure.lang;

public class NotEqualsPredicate : AFunction , Magic.Function<bool, object>
{
    internal static Var NotEqualsVar;
    internal object Expected;
    static NotEqualsPredicate()
    {
        NotEqualsVar = RT.var("clojure.core", "not=");
    }
    public bool invokeTyped(object cond)
    {
        object result;
        // A boxed bool result is used as is, and any other non-null result counts as true,
        // matching Clojure truthiness.
        return (result = ((IFn)NotEqualsVar.getRawRoot()).invoke(cond, Expected)) is bool ? (bool)result : result != null;
    }
    public override object invoke(object cond)
    {
        // Boxes the typed result into the shared True/False constants for callers that use the
        // untyped IFn path.
        if (invokeTyped(cond))
            return Magic.Constants.True;
        else
            return Magic.Constants.False;
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}
