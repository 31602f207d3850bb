/*
 * Folds a list of pullables from an effect into a request, one at a time. The source config is
 * normalised to a map, and its :support-op map is handed to a PullableOpDispatcher.
 * clojure.core/reduce then runs that dispatcher over the :pullable/multi sequence, starting from
 * the request. Each step's returned request feeds the next step, so later pullables build on what
 * earlier ones added.
 */
using clojure.lang;

public class MultiPullableReducer : AFunction
{
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword PullableMultiKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword SupportOpKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword OpIdKeyword;
    internal static Var AddPullableToBodyVar;
    internal static Var SeqPredicateVar;
    internal static Var ReduceVar;
    internal static Var SeqVar;

    static MultiPullableReducer()
    {
        StartLineKeyword = Keyword.intern(null, "start-line");
        SourceSpanKeyword = Keyword.intern(null, "source-span");
        PullableMultiKeyword = Keyword.intern("pullable", "multi");
        EndColumnKeyword = Keyword.intern(null, "end-column");
        ColumnKeyword = Keyword.intern(null, "column");
        LineKeyword = Keyword.intern(null, "line");
        SupportOpKeyword = Keyword.intern(null, "support-op");
        EndLineKeyword = Keyword.intern(null, "end-line");
        StartColumnKeyword = Keyword.intern(null, "start-column");
        OpIdKeyword = Keyword.intern(null, "op-id");
        AddPullableToBodyVar = RT.var("nornerio.data-sync.effect.request", "add-pullable-to-body");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        ReduceVar = RT.var("clojure.core", "reduce");
        SeqVar = RT.var("clojure.core", "seq");
    }

    /// <summary>
    /// Puts every pullable listed under the effect's :pullable/multi into the body, each through
    /// the source's :support-op entry for its own :op-id.
    /// </summary>
    public override object invoke(object req, object source, object effect)
    {
        var isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(source);
        // A source given as a seq of alternating keys and values becomes a hash map built from
        // those items, so RT.get can find :support-op; a map source is used as it is.
        var src = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)source)) : source;
        var supportOp = RT.get(src, SupportOpKeyword);
        var multi = PullableMultiKeyword.invoke(effect);
        // A nil or false :pullable/multi returns the request unchanged; an empty list still
        // reaches reduce, which then returns the request it started with.
        if (!(multi is bool ? (bool)multi : multi != null))
            return req;
        // The dispatcher is called with (request, pullable) for each element. If the source has no
        // :support-op, HandlerMap is nil and every lookup by :op-id yields nil.
        return ((IFn)ReduceVar.getRawRoot()).invoke(new PullableOpDispatcher { HandlerMap = supportOp }, req, multi);
    }

    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}
