/// <summary>
/// One-argument predicate that is true when value is not = to the captured expected field, using
/// clojure.core/not=. invokeTyped gives the raw bool, and invoke boxes it as Magic.Constants.True
/// or False for Clojure callers.
/// </summary>
public class NotEqualsPredicate : clojure.lang.AFunction, Magic.Function<bool, object> {
    internal static clojure.lang.Var NotEqualsVar;
    internal object expected;
    static NotEqualsPredicate()
    {
        NotEqualsVar = clojure.lang.RT.var("clojure.core", "not=");
    }
    public NotEqualsPredicate()
    {
    }
    public bool invokeTyped(object value)
    {
        object result = ((clojure.lang.IFn)NotEqualsVar.getRawRoot()).invoke(expected, value);
        // A nil result would count as false, like any falsy Clojure value.
        return result is bool ? (bool)result : result != null;
    }
    public override object invoke(object value)
    {
        return (object)(invokeTyped(value) ? (object)Magic.Constants.True : (object)Magic.Constants.False);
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
