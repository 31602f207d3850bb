using clojure.lang;

/// <summary>
/// Holds the seven source-location keys and the map?, assoc and reduce-kv helpers for a
/// three-argument function.
/// </summary>
public class RemoveLocationKeys : AFunction {
    internal static Keyword StartLineKey = Keyword.intern((string)null, "start-line");
    internal static Keyword SourceSpanKey = Keyword.intern((string)null, "source-span");
    internal static Keyword EndColumnKey = Keyword.intern((string)null, "end-column");
    internal static Keyword ColumnKey = Keyword.intern((string)null, "column");
    internal static Keyword LineKey = Keyword.intern((string)null, "line");
    internal static Keyword EndLineKey = Keyword.intern((string)null, "end-line");
    internal static Keyword StartColumnKey = Keyword.intern((string)null, "start-column");
    internal static Var MapPredFn = RT.var("clojure.core", "map?");
    internal static Var AssocFn = RT.var("clojure.core", "assoc");
    internal static Var ReduceKvFn = RT.var("clojure.core", "reduce-kv");

    /// <summary>
    /// (pattern-update pattern old new): what a reply pulled with pattern makes of the entity kept
    /// as old: each key the pattern names takes the reply's value (its own sub-pattern deciding
    /// for a nested map); keys the pattern does not name keep their old values.
    /// </summary>
    public override object invoke(object pattern, object old, object @new) {
        if (!RT.booleanCast(((IFn)MapPredFn.getRawRoot()).invoke(pattern)))
            return @new;
        MergeKeyValues step = new MergeKeyValues();
        step.MergeFn = RT.var("nornerio.data-sync.sync-source.prop", "pattern-update").getRawRoot();
        step.old = old;
        step.@new = @new;
        return ((IFn)ReduceKvFn.getRawRoot()).invoke(step, old ?? PersistentArrayMap.EMPTY, pattern);
    }
    public override bool HasArity(int arity) {
        return arity == 3;
    }
}
