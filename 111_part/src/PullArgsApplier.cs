/*
 * Merges chosen effect entries into the request body. The options' :pull-api/args lists the keys
 * to take. select-keys keeps only those keys that are present in the effect. merge then lays them
 * over :body, so their values win over entries already there.
 */
using clojure.lang;

public class PullArgsApplier : AFunction
{
    internal static Keyword PullApiArgsKeyword;
    internal static Keyword BodyKeyword;
    internal static Var SelectKeysVar;
    internal static Var SeqPredicateVar;
    internal static Var UpdateVar;
    internal static Var SeqVar;
    internal static Var MergeVar;

    static PullArgsApplier()
    {
        PullApiArgsKeyword = Keyword.intern("pull-api", "args");
        BodyKeyword = Keyword.intern(null, "body");
        SelectKeysVar = RT.var("clojure.core", "select-keys");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        UpdateVar = RT.var("clojure.core", "update");
        SeqVar = RT.var("clojure.core", "seq");
        MergeVar = RT.var("clojure.core", "merge");
    }

    public override object invoke(object req, object options, object effect)
    {
        var isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(options);
        var opts = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options)) : options;
        var argKeys = RT.get(opts, PullApiArgsKeyword);

        // Without :pull-api/args the request is returned unchanged. A request with no :body ends
        // up with just the selected map, because merge skips the leading nil. Keys missing from
        // the effect are left out rather than set to nil.
        return (argKeys is bool ? (bool)argKeys : argKeys != null) ? ((IFn)UpdateVar.getRawRoot()).invoke(req, BodyKeyword, MergeVar.getRawRoot(), ((IFn)SelectKeysVar.getRawRoot()).invoke(effect, argKeys)) : req;
    }

    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}
