/*
 * Builds every variant of a condition list in which exactly one condition not equal to the
 * universal match is replaced by it. It does this by running a ReplaceConditionClosure, which
 * shares all three inputs, over the filter conditions with keep-indexed.
 */
using clojure.lang;

public class ExtendReplaceOne : AFunction
{
    internal static Keyword StartLineKey, SourceSpanKey, EndColumnKey, ColumnKey, LineKey, EndLineKey, StartColumnKey;
    internal static Var KeepIndexedVar;
    static ExtendReplaceOne()
    {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        ColumnKey = Keyword.intern((string)null, "column");
        LineKey = Keyword.intern((string)null, "line");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        KeepIndexedVar = RT.var("clojure.core", "keep-indexed");
    }
    public override object invoke(object filter_conds, object replace_conds, object univ_point)
    {
        IFn keep_indexed = (IFn)KeepIndexedVar.getRawRoot();
        ReplaceConditionClosure replacer = new ReplaceConditionClosure();
        replacer.UnivMatch = univ_point;
        replacer.FilterConds = filter_conds;
        replacer.ReplaceConds = replace_conds;
        // Positions already equal to univ_point yield nil and keep-indexed drops them, so the lazy
        // result has one map per other position. Example: filter [a u b] with univ u gives
        // {:filter-conds [u u b]} plus [u a] conj'd to replace-conds, and {:filter-conds [a u u]}
        // plus [u b].
        return keep_indexed.invoke(((IObj)replacer).withMeta(RT.mapUniqueKeys(new object[] {LineKey, (object)529, ColumnKey, (object)23, SourceSpanKey, RT.mapUniqueKeys(new object[] {StartLineKey, (object)529, StartColumnKey, (object)23, EndLineKey, (object)532, EndColumnKey, (object)87})})), filter_conds);
    }
    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}
