/*
 * Reduces a list of match-condition maps with ConditionDedupeReducer and returns only the kept
 * maps. A map is dropped when its :filter-conds, and the conditions inside its :replace-conds
 * pairs, equal an earlier map's once each is sorted by :num.
 */
using clojure.lang;

public class DeduplicateMatchConds : AFunction
{
    internal static Keyword StartLineKey, SourceSpanKey, CondsWithoutOrderKey, EndColumnKey, ColumnKey, LineKey, EndLineKey, StartColumnKey, ValidCondsKey;
    internal static Var ReduceVar;
    static DeduplicateMatchConds()
    {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        CondsWithoutOrderKey = Keyword.intern((string)null, "conds-without-order");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        ColumnKey = Keyword.intern((string)null, "column");
        LineKey = Keyword.intern((string)null, "line");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        ValidCondsKey = Keyword.intern((string)null, "valid-conds");
        ReduceVar = RT.var("clojure.core", "reduce");
    }
    public override object invoke(object match_conds_list)
    {
        // The seed holds an empty set of seen keys and an empty vector. Taking :valid-conds at the
        // end discards the set, so an empty input yields [] and first occurrences keep their input
        // order.
        return RT.get(((IFn)ReduceVar.getRawRoot()).invoke(((IObj)new ConditionDedupeReducer()).withMeta(RT.mapUniqueKeys(new object[] {LineKey, (object)538, ColumnKey, (object)17, SourceSpanKey, RT.mapUniqueKeys(new object[] {StartLineKey, (object)538, StartColumnKey, (object)17, EndLineKey, (object)543, EndColumnKey, (object)62})})), RT.mapUniqueKeys(new object[] {CondsWithoutOrderKey, PersistentHashSet.EMPTY, ValidCondsKey, PersistentVector.EMPTY}), match_conds_list), ValidCondsKey);
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}
