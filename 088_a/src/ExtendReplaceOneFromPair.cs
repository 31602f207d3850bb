/*
 * Adapts extend-replace-one to take one map holding :filter-conds and :replace-conds. The
 * universal match stored in UnivMatch is passed as the third argument.
 */
using clojure.lang;

public class ExtendReplaceOneFromPair : AFunction
{
    internal static Keyword FilterCondsKey, ReplaceCondsKey;
    internal static Var IsSeqVar, ExtendReplaceOneVar, SeqVar;
    internal object UnivMatch;
    static ExtendReplaceOneFromPair()
    {
        FilterCondsKey = Keyword.intern((string)null, "filter-conds");
        ReplaceCondsKey = Keyword.intern((string)null, "replace-conds");
        IsSeqVar = RT.var("clojure.core", "seq?");
        ExtendReplaceOneVar = RT.var("nornerio.gd.combination.type", "extend-replace-one");
        SeqVar = RT.var("clojure.core", "seq");
    }
    public override object invoke(object match_conds)
    {
        object is_seq = ((IFn)IsSeqVar.getRawRoot()).invoke(match_conds);
        // A seq of alternating keys and values is converted to a hash map first; a map passes
        // through unchanged.
        object conds_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)match_conds)) : match_conds;
        var filter_conds = RT.get(conds_map, FilterCondsKey);
        var replace_conds = RT.get(conds_map, ReplaceCondsKey);
        // The call goes through the extend-replace-one var, read on every invocation, so
        // type_expr_52's eval must have bound it to ExtendReplaceOne beforehand.
        return ((IFn)ExtendReplaceOneVar.getRawRoot()).invoke(filter_conds, replace_conds, UnivMatch);
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}
