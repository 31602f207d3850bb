/*
 * Sets :url only when the given url is truthy; a nil or false url leaves the request, and any url
 * it already has, unchanged.
 */
using clojure.lang;

public class UrlSetter : AFunction
{
    internal static Keyword UrlKeyword;
    internal static Var AssocVar;

    static UrlSetter()
    {
        UrlKeyword = Keyword.intern(null, "url");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public override object invoke(object req, object url)
    {
        return (url is bool ? (bool)url : url != null) ? ((IFn)AssocVar.getRawRoot()).invoke(req, UrlKeyword, url) : req;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
