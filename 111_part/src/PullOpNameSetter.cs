/*
 * Copies the options' :pull-api/op-name into the request at [:body :op/name], and assoc-in creates
 * the body map when there is none.
 */
using clojure.lang;

public class PullOpNameSetter : AFunction
{
    internal static Keyword PullApiOpNameKeyword;
    internal static Keyword OpNameKeyword;
    internal static Keyword BodyKeyword;
    internal static Var SeqPredicateVar;
    internal static Var AssocInVar;
    internal static Var SeqVar;

    static PullOpNameSetter()
    {
        PullApiOpNameKeyword = Keyword.intern("pull-api", "op-name");
        OpNameKeyword = Keyword.intern("op", "name");
        BodyKeyword = Keyword.intern(null, "body");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        AssocInVar = RT.var("clojure.core", "assoc-in");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public override object invoke(object req, object options)
    {
        var isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(options);
        // Options given as a seq of alternating keys and values are first made into a hash map for
        // lookup.
        var opts = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options)) : options;
        var opName = RT.get(opts, PullApiOpNameKeyword);

        // A nil or false op name leaves the request as it was, including any :op/name already in
        // its body. For example, options {:pull-api/op-name :user/get} applied to {:body {}} give
        // {:body {:op/name :user/get}}.
        return (opName is bool ? (bool)opName : opName != null) ? ((IFn)AssocInVar.getRawRoot()).invoke(req, RT.vector(BodyKeyword, OpNameKeyword), opName) : req;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
