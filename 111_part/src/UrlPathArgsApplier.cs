/*
 * Appends path segments taken from the effect to the request's :url. The options' :url-path-args
 * lists the keys, and the effect is called with each one. Nil values are dropped, and PathJoiner,
 * run through update, joins the rest onto the url with "/". If no segment survives, the url is
 * left alone.
 */
using clojure.lang;

public class UrlPathArgsApplier : AFunction
{
    internal static Keyword UrlKeyword;
    internal static Keyword UrlPathArgsKeyword;
    internal static Var JoinVar;
    internal static Var ConsVar;
    internal static Var FilterVar;
    internal static Var SeqPredicateVar;
    internal static Var UpdateVar;
    internal static Var MapVar;
    internal static Var NotEmptyVar;
    internal static Var SomeVar;
    internal static Var SeqVar;

    static UrlPathArgsApplier()
    {
        UrlKeyword = Keyword.intern(null, "url");
        UrlPathArgsKeyword = Keyword.intern(null, "url-path-args");
        JoinVar = RT.var("clojure.string", "join");
        ConsVar = RT.var("clojure.core", "cons");
        FilterVar = RT.var("clojure.core", "filter");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        UpdateVar = RT.var("clojure.core", "update");
        MapVar = RT.var("clojure.core", "map");
        NotEmptyVar = RT.var("clojure.core", "not-empty");
        SomeVar = RT.var("clojure.core", "some?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public override object invoke(object req, object options, object effect)
    {
        var isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(options);
        var opts = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options)) : options;
        var pathArgKeys = RT.get(opts, UrlPathArgsKeyword);

        // filter some? keeps false and every other non-nil value, and not-empty turns an empty
        // result into nil. A nil key list maps to an empty seq, which also ends up nil. Example:
        // keys [:org :id] with effect {:id 5} yield (5).
        var pathArgs = ((IFn)NotEmptyVar.getRawRoot()).invoke(((IFn)FilterVar.getRawRoot()).invoke(SomeVar.getRawRoot(), ((IFn)MapVar.getRawRoot()).invoke(effect, pathArgKeys)));

        object result;
        if (!(pathArgs is bool ? (bool)pathArgs : pathArgs != null))
        {
            result = req;
        }
        else
        {
            // update passes the current url to PathJoiner as its root, so url "base" becomes
            // "base/5"; a request without :url gets "/5".
            result = ((IFn)UpdateVar.getRawRoot()).invoke(req, UrlKeyword, new PathJoiner(), pathArgs);
        }

        return result;
    }

    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}
