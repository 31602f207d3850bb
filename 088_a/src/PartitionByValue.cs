/*
 * Reorders a condition sequence so that every element equal to Value comes first and all others
 * follow, each group keeping its relative order. It does this by concatenating two filters over
 * the same input.
 */
using clojure.lang;

public class PartitionByValue : AFunction
{
    internal static Keyword StartLineKey, SourceSpanKey, EndColumnKey, ColumnKey, LineKey, EndLineKey, StartColumnKey;
    internal static Var FilterVar, ConcatVar;
    internal object Value;
    static PartitionByValue()
    {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        ColumnKey = Keyword.intern((string)null, "column");
        LineKey = Keyword.intern((string)null, "line");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        FilterVar = RT.var("clojure.core", "filter");
        ConcatVar = RT.var("clojure.core", "concat");
    }
    public override object invoke(object conds)
    {
        IFn concat = (IFn)ConcatVar.getRawRoot();
        IFn filter = (IFn)FilterVar.getRawRoot();
        ExpectedValueMatcher matcher = new ExpectedValueMatcher();
        matcher.Expected = Value;
        // Elements equal to Value. Because = and not= are complements, this filter and the second
        // one split conds with nothing lost or duplicated.
        object matching = filter.invoke(((IObj)matcher).withMeta(RT.mapUniqueKeys(new object[] {LineKey, (object)572, ColumnKey, (object)59, SourceSpanKey, RT.mapUniqueKeys(new object[] {StartLineKey, (object)572, StartColumnKey, (object)59, EndLineKey, (object)572, EndColumnKey, (object)89})})), conds);
        IFn rest_filter = (IFn)FilterVar.getRawRoot();
        NotEqualsPredicate predicate = new NotEqualsPredicate();
        predicate.Expected = Value;
        // Both filters and concat are lazy, and each filter walks conds on its own. Example: Value
        // v with conds (a v b v) gives (v v a b); nil conds give an empty seq.
        return concat.invoke(matching, rest_filter.invoke(((IObj)predicate).withMeta(RT.mapUniqueKeys(new object[] {LineKey, (object)573, ColumnKey, (object)59, SourceSpanKey, RT.mapUniqueKeys(new object[] {StartLineKey, (object)573, StartColumnKey, (object)59, EndLineKey, (object)573, EndColumnKey, (object)92})})), conds));
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}
