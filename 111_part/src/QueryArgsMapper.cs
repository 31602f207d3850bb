/*
 * Builds a request's :query-params from the effect. The options' :url-query-args supplies the
 * keys. map runs an EffectPairer holding the effect over those keys to produce [key value] pairs.
 * into collects the pairs into an empty map, so a repeated key keeps its last pair.
 */
using clojure.lang;

public class QueryArgsMapper : AFunction
{
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword UrlQueryArgsKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword QueryParamsKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Var SeqPredicateVar;
    internal static Var MapVar;
    internal static Var IntoVar;
    internal static Var AssocVar;
    internal static Var SeqVar;

    static QueryArgsMapper()
    {
        StartLineKeyword = Keyword.intern(null, "start-line");
        SourceSpanKeyword = Keyword.intern(null, "source-span");
        EndColumnKeyword = Keyword.intern(null, "end-column");
        ColumnKeyword = Keyword.intern(null, "column");
        UrlQueryArgsKeyword = Keyword.intern(null, "url-query-args");
        LineKeyword = Keyword.intern(null, "line");
        QueryParamsKeyword = Keyword.intern(null, "query-params");
        EndLineKeyword = Keyword.intern(null, "end-line");
        StartColumnKeyword = Keyword.intern(null, "start-column");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        MapVar = RT.var("clojure.core", "map");
        IntoVar = RT.var("clojure.core", "into");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
    }

    /// <summary>
    /// Each key listed under :url-query-args of the options becomes a query parameter holding the
    /// effect's value for that key.
    /// </summary>
    public override object invoke(object req, object options, object effect)
    {
        var isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(options);
        var opts = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options)) : options;
        var queryKeys = RT.get(opts, UrlQueryArgsKeyword);
        // Nil or false keys leave the request, and any :query-params it already has, unchanged.
        if (!(queryKeys is bool ? (bool)queryKeys : queryKeys != null))
            return req;
        // The new map replaces any existing :query-params instead of merging with it. Keys absent
        // from the effect still appear, with nil values. Example: keys [:page :q] and effect
        // {:page 2} give {:page 2, :q nil}.
        return ((IFn)AssocVar.getRawRoot()).invoke(req, QueryParamsKeyword, ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, ((IFn)MapVar.getRawRoot()).invoke(new EffectPairer { effect = effect }, queryKeys)));
    }

    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}
