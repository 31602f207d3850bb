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
    /// <summary>
    /// (:refer-clojure :exclude [compare]): the namespace defines its own compare.
    /// </summary>
    public override object invoke()
    {
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            return ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"), ExcludeKeyword, RT.vector(Symbol.intern(null, "compare")));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }
    public override bool HasArity(int n)
    {
        return n == 0;
    }
}
