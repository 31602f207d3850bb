/*
 * Writes the pull pattern to [:body :op/pull] of the request. The effect's :pull-api/pull is
 * preferred, and the options' :pull-api/full-pull is the fallback. When both are nil or false, the
 * request is returned unchanged.
 */
using clojure.lang;

public class PullBodySetter : AFunction
{
    internal static Keyword PullApiPullKeyword;
    internal static Keyword OpPullKeyword;
    internal static Keyword BodyKeyword;
    internal static Keyword FullPullKeyword;
    internal static Var SeqPredicateVar;
    internal static Var AssocInVar;
    internal static Var SeqVar;

    static PullBodySetter()
    {
        PullApiPullKeyword = Keyword.intern("pull-api", "pull");
        OpPullKeyword = Keyword.intern("op", "pull");
        BodyKeyword = Keyword.intern(null, "body");
        FullPullKeyword = Keyword.intern("pull-api", "full-pull");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        AssocInVar = RT.var("clojure.core", "assoc-in");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public override object invoke(object req, object options, object effect)
    {
        var optionsIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(options);
        // Both options and effect may arrive as seqs of alternating keys and values, so each one
        // is made into a map before lookup.
        var opts = (optionsIsSeq is bool ? (bool)optionsIsSeq : optionsIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options)) : options;
        var fullPull = RT.get(opts, FullPullKeyword);

        var effectIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(effect);
        var effectMap = (effectIsSeq is bool ? (bool)effectIsSeq : effectIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)effect)) : effect;
        var pull = RT.get(effectMap, PullApiPullKeyword);

        // Example: effect {:pull-api/pull [:id]} with options {:pull-api/full-pull [:id :name]}
        // gives [:id]; an effect without that key gives [:id :name].
        var pullValue = (pull is bool ? (bool)pull : pull != null) ? pull : fullPull;

        object result;
        if (!(pullValue is bool ? (bool)pullValue : pullValue != null))
        {
            result = req;
        }
        else
        {
            // assoc-in creates :body when the request lacks one, and otherwise replaces only the
            // :op/pull entry inside it.
            result = ((IFn)AssocInVar.getRawRoot()).invoke(req, RT.vector(BodyKeyword, OpPullKeyword), pullValue);
        }

        return result;
    }

    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}
