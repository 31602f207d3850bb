/*
 * Rewrites the :filter-conds of a match-condition map with PartitionByValue, moving conditions
 * equal to Value to the front; all other keys stay as they are.
 */
using clojure.lang;

public class UpdateFilterConds : AFunction
{
    internal static Keyword StartLineKey, SourceSpanKey, FilterCondsKey, EndColumnKey, ColumnKey, LineKey, EndLineKey, StartColumnKey;
    internal static Var UpdateVar;
    internal object Value;
    static UpdateFilterConds()
    {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        FilterCondsKey = Keyword.intern((string)null, "filter-conds");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        ColumnKey = Keyword.intern((string)null, "column");
        LineKey = Keyword.intern((string)null, "line");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        UpdateVar = RT.var("clojure.core", "update");
    }
    public override object invoke(object i)
    {
        IFn update = (IFn)UpdateVar.getRawRoot();
        PartitionByValue partition = new PartitionByValue();
        partition.Value = Value;
        // update passes the current :filter-conds to the partitioner; when the key is absent the
        // partitioner gets nil and the key is added holding an empty seq. Example: {:filter-conds
        // [a v b]} with Value v becomes {:filter-conds (v a b)}.
        return update.invoke(i, FilterCondsKey, ((IObj)partition).withMeta(RT.mapUniqueKeys(new object[] {LineKey, (object)571, ColumnKey, (object)41, SourceSpanKey, RT.mapUniqueKeys(new object[] {StartLineKey, (object)571, StartColumnKey, (object)41, EndLineKey, (object)573, EndColumnKey, (object)101})})));
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}
