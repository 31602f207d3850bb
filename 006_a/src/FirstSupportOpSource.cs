/*
 * Returns the first element of sources whose :support-op value contains the given supportOps key,
 * or nil if none matches. The sources field must be set before invoke is called.
 */
using clojure.lang;

public class FirstSupportOpSource : AFunction
{
    static FirstSupportOpSource()
    {
        SupportOpKey = Keyword.intern(null, "support-op");
        ContainsVar = RT.var("clojure.core", "contains?");
        FilterVar = RT.var("clojure.core", "filter");
        FirstVar = RT.var("clojure.core", "first");
    }
    internal static Keyword SupportOpKey;
    internal static Var ContainsVar, FilterVar, FirstVar;
    internal object sources;
    public override object invoke(object supportOps)
    {
        IFn first = (IFn)FirstVar.getRawRoot();
        IFn filter = (IFn)FilterVar.getRawRoot();
        var matcher = new SupportOpMatcher();
        matcher.SupportOps = supportOps;
        // The filter is lazy, so first stops evaluating the matcher as soon as one source matches.
        return first.invoke(filter.invoke(matcher, sources));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1)
            return false;
        return true;
    }
}
