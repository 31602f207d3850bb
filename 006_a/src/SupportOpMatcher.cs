using clojure.lang;

public class SupportOpMatcher : AFunction
{
    static SupportOpMatcher()
    {
        SupportOpKey = Keyword.intern(null, "support-op");
        ContainsVar = RT.var("clojure.core", "contains?");
    }
    internal static Keyword SupportOpKey;
    internal static Var ContainsVar;
    internal object SupportOps;
    public override object invoke(object source)
    {
        // This tests whether SupportOps is a key of the source's :support-op value. For sets it
        // checks membership, and for vectors it checks an index, not an element.
        return ((IFn)ContainsVar.getRawRoot()).invoke(SupportOpKey.invoke(source), SupportOps);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1)
            return false;
        return true;
    }
}
