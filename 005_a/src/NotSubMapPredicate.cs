/// <summary>
/// One-argument predicate that negates nornerio.gd.core/sub-map? called with the captured pattern
/// first and the condition second. invokeTyped returns the bool, and invoke boxes it for Clojure
/// callers.
/// </summary>
public class NotSubMapPredicate : clojure.lang.AFunction, Magic.Function<bool, object> {
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var SubMapVar;
    internal clojure.lang.APersistentMap pattern;
    static NotSubMapPredicate()
    {
        NotVar = clojure.lang.RT.var("clojure.core", "not");
        SubMapVar = clojure.lang.RT.var("nornerio.gd.core", "sub-map?");
    }
    public NotSubMapPredicate()
    {
    }
    public bool invokeTyped(object condition)
    {
        object result = ((clojure.lang.IFn)SubMapVar.getRawRoot()).invoke((object)pattern, condition);
        // Both nil and false from sub-map? count as no match, so the predicate returns true for
        // either.
        return !(result is bool ? (bool)result : result != null);
    }
    public override object invoke(object condition)
    {
        return (object)(invokeTyped(condition) ? (object)Magic.Constants.True : (object)Magic.Constants.False);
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
