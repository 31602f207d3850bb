/*
 * Copies :network/op from the options into the request when that option is truthy; otherwise the
 * request comes back as it was.
 */
using clojure.lang;

public class NetworkOpSetter : AFunction
{
    internal static Keyword NetworkOpKeyword;
    internal static Var SeqPredicateVar;
    internal static Var AssocVar;
    internal static Var SeqVar;

    static NetworkOpSetter()
    {
        NetworkOpKeyword = Keyword.intern("network", "op");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public override object invoke(object req, object options)
    {
        var isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(options);
        // Options may arrive as a seq of alternating keys and values; turning them into a hash map
        // lets RT.get look up the key.
        var opts = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options)) : options;
        var networkOp = RT.get(opts, NetworkOpKeyword);

        // A missing or false option leaves any :network/op already on the request in place.
        return (networkOp is bool ? (bool)networkOp : networkOp != null) ? ((IFn)AssocVar.getRawRoot()).invoke(req, NetworkOpKeyword, networkOp) : req;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
