/*
 * Reorders a sequence of conditions so that those equal to Expected come first, followed by all
 * the rest, with each group keeping its original relative order. FilterConditionsUpdater installs
 * it as the update function for :filter-conds.
 */
using System;
using RT = clojure.lang.RT;
using clojure.lang;
using Magic;
public class FilterConditions : clojure.lang.AFunction{
    static FilterConditions()
    {
    }
    public override Object invoke(Object conds)
    {
        object matching = ((IFn)(FilterVar.getRawRoot())).invoke(((IObj)new EqualsPredicate { Expected = Expected }).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{ LineKey, 707, ColumnKey, 59, SourceSpanKey, RT.mapUniqueKeys(new object[]{ StartLineKey, 707, StartColumnKey, 59, EndLineKey, 707, EndColumnKey, 89 }) })), conds);
        // not= is the exact complement of =, so each item lands in exactly one of the two groups
        // and none is lost or duplicated.
        object others = ((IFn)(FilterVar.getRawRoot())).invoke(((IObj)new NotEqualsConditionPredicate { Expected = Expected }).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{ LineKey, 708, ColumnKey, 59, SourceSpanKey, RT.mapUniqueKeys(new object[]{ StartLineKey, 708, StartColumnKey, 59, EndLineKey, 708, EndColumnKey, 92 }) })), conds);
        // The result is a lazy permutation of conds: conds [a b a c] with Expected a gives (a a b
        // c), and an empty or nil conds gives an empty sequence. conds is walked twice, once for
        // each filter.
        return ((IFn)(ConcatVar.getRawRoot())).invoke(matching, others);
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
    internal object Expected;
    static internal Keyword StartLineKey = RT.keyword(null, "start-line");
    static internal Keyword SourceSpanKey = RT.keyword(null, "source-span");
    static internal Keyword EndColumnKey = RT.keyword(null, "end-column");
    static internal Keyword ColumnKey = RT.keyword(null, "column");
    static internal Keyword LineKey = RT.keyword(null, "line");
    static internal Keyword EndLineKey = RT.keyword(null, "end-line");
    static internal Keyword StartColumnKey = RT.keyword(null, "start-column");
    static internal Var EqualsVar = RT.var("clojure.core", "=");
    static internal Var FilterVar = RT.var("clojure.core", "filter");
    static internal Var ConcatVar = RT.var("clojure.core", "concat");
    static internal Var NotEqualsVar = RT.var("clojure.core", "not=");
}
