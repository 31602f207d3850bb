using clojure.lang;
public class RequireNamespaceFunction : AFunction
{
    readonly static internal Keyword ExcludeKeyword;
    readonly static internal Var ReferVar,RequireVar;
    static RequireNamespaceFunction(){ExcludeKeyword = RT.keyword(null, "exclude");ReferVar = RT.var("clojure.core", "refer");RequireVar = RT.var("clojure.core", "require");}
    /// <summary>
    /// Reports only the zero-argument arity; the keyword and Vars are resolved once, when the type
    /// loads.
    /// </summary>
    public override bool HasArity(int n)
    {
        return n == 0;
    }
}
