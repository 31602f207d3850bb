/*
 * Builds one padded match-condition map from a lack description. LackPaddingFunction, carrying
 * each_point_cnt and univ_match, expands every entry of lacks_triple into :filter-conds. Entries
 * that pass NonZeroLastPredicate are expanded by RepeatTripleMapper, and each result becomes a
 * :replace-conds entry through NumEntryMaker, which carries univ_match.
 */
using clojure.lang;

public class FillLackFunction : AFunction
{
    internal static Keyword StartLineKey, SourceSpanKey, FilterCondsKey, EndColumnKey, ColumnKey, ReplaceCondsKey, LineKey, EndLineKey, StartColumnKey;
    internal static Var MapcatVar, MapvVar, FilterVar;
    static FillLackFunction()
    {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        FilterCondsKey = Keyword.intern((string)null, "filter-conds");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        ColumnKey = Keyword.intern((string)null, "column");
        ReplaceCondsKey = Keyword.intern((string)null, "replace-conds");
        LineKey = Keyword.intern((string)null, "line");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        MapcatVar = RT.var("clojure.core", "mapcat");
        MapvVar = RT.var("clojure.core", "mapv");
        FilterVar = RT.var("clojure.core", "filter");
    }
    public APersistentMap invokeTyped(object lacks_triple, object each_point_cnt, object univ_match)
    {
        // Only entries passing NonZeroLastPredicate are expanded here, while the padding below
        // walks every entry of lacks_triple. The two lists can therefore draw on different
        // entries.
        object expand_key_vals = ((IFn)MapcatVar.getRawRoot()).invoke(((IObj)new RepeatTripleMapper()).withMeta(RT.mapUniqueKeys(new object[] {LineKey, (object)516, ColumnKey, (object)74, SourceSpanKey, RT.mapUniqueKeys(new object[] {StartLineKey, (object)516, StartColumnKey, (object)74, EndLineKey, (object)516, EndColumnKey, (object)110})})), ((IFn)FilterVar.getRawRoot()).invoke(new NonZeroLastPredicate(), lacks_triple));
        LackPaddingFunction padding = new LackPaddingFunction();
        padding.Size = each_point_cnt;
        padding.Element = univ_match;
        // mapcat concatenates the per-entry results, so :filter-conds is a lazy seq, and an empty
        // lacks_triple gives an empty seq.
        object expand_filter_conds = ((IFn)MapcatVar.getRawRoot()).invoke(((IObj)padding).withMeta(RT.mapUniqueKeys(new object[] {LineKey, (object)517, ColumnKey, (object)49, SourceSpanKey, RT.mapUniqueKeys(new object[] {StartLineKey, (object)517, StartColumnKey, (object)49, EndLineKey, (object)521, EndColumnKey, (object)88})})), lacks_triple);
        NumEntryMaker entry_maker = new NumEntryMaker();
        entry_maker.Prefix = univ_match;
        // mapv makes :replace-conds an eager vector, so a later conj, as in
        // ReplaceConditionClosure, appends at its end. The two-key map is cast to APersistentMap
        // for the typed return.
        return (APersistentMap)RT.mapUniqueKeys(new object[] {FilterCondsKey, expand_filter_conds, ReplaceCondsKey, ((IFn)MapvVar.getRawRoot()).invoke(((IObj)entry_maker).withMeta(RT.mapUniqueKeys(new object[] {LineKey, (object)523, ColumnKey, (object)28, SourceSpanKey, RT.mapUniqueKeys(new object[] {StartLineKey, (object)523, StartColumnKey, (object)28, EndLineKey, (object)523, EndColumnKey, (object)71})})), expand_key_vals)});
    }
    public override object invoke(object lacks_triple, object each_point_cnt, object univ_match)
    {
        return invokeTyped(lacks_triple, each_point_cnt, univ_match);
    }
    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}
