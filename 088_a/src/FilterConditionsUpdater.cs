/*
 * Moves the conditions equal to Expected to the front of a map's :filter-conds entry by applying
 * FilterConditions through clojure.core/update.
 */
using System;
using RT = clojure.lang.RT;
using clojure.lang;
using Magic;
public class FilterConditionsUpdater : clojure.lang.AFunction{
    static FilterConditionsUpdater()
    {
    }
    public override Object invoke(Object i)
    {
        // update passes the current :filter-conds value to FilterConditions and keeps the other
        // keys of i. If the key is absent, filter receives nil and the key is added holding an
        // empty sequence.
        return ((IFn)(UpdateVar.getRawRoot())).invoke(i, FilterConditionsKey, ((IObj)new FilterConditions { Expected = Expected }).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{ LineKey, 706, ColumnKey, 41, SourceSpanKey, RT.mapUniqueKeys(new object[]{ StartLineKey, 706, StartColumnKey, 41, EndLineKey, 708, EndColumnKey, 101 }) })));
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
    /// <summary>
    /// Value compared against each condition; it is copied into the FilterConditions instance
    /// created on each call.
    /// </summary>
    internal object Expected;
    static internal Keyword StartLineKey = RT.keyword(null, "start-line");
    static internal Keyword SourceSpanKey = RT.keyword(null, "source-span");
    static internal Keyword FilterConditionsKey = RT.keyword(null, "filter-conds");
    static internal Keyword EndColumnKey = RT.keyword(null, "end-column");
    static internal Keyword ColumnKey = RT.keyword(null, "column");
    static internal Keyword LineKey = RT.keyword(null, "line");
    static internal Keyword EndLineKey = RT.keyword(null, "end-line");
    static internal Keyword StartColumnKey = RT.keyword(null, "start-column");
    static internal Var EqualsVar = RT.var("clojure.core", "=");
    static internal Var FilterVar = RT.var("clojure.core", "filter");
    static internal Var UpdateVar = RT.var("clojure.core", "update");
    static internal Var ConcatVar = RT.var("clojure.core", "concat");
    static internal Var NotEqualsVar = RT.var("clojure.core", "not=");
}
