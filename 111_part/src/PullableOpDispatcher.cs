/*
 * Reducing step that adds one pullable to a request. It reads the pullable's :op-id and looks that
 * id up in HandlerMap. It then passes the request, the found entry and the normalised pullable map
 * to add-pullable-to-body, and returns that call's result as the next request.
 */
using clojure.lang;

public class PullableOpDispatcher : AFunction
{
    internal static Keyword OpIdKeyword;
    internal static Var AddPullableToBodyVar;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;
    /// <summary>
    /// Set by MultiPullableReducer to the source's :support-op map; an :op-id missing from it
    /// yields a nil entry.
    /// </summary>
    internal object HandlerMap;

    static PullableOpDispatcher()
    {
        OpIdKeyword = Keyword.intern(null, "op-id");
        AddPullableToBodyVar = RT.var("nornerio.data-sync.effect.request", "add-pullable-to-body");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public override object invoke(object req, object pullable)
    {
        var isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(pullable);
        var pullableMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)pullable)) : pullable;
        var opId = RT.get(pullableMap, OpIdKeyword);

        return ((IFn)AddPullableToBodyVar.getRawRoot()).invoke(req, RT.get(HandlerMap, opId), pullableMap);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
