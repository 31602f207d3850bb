/*
 * Returns a new map with m's keys and each value v replaced by (f v extra-args...). As a RestFn it
 * takes two or more arguments, and the extras arrive as a seq. That seq and f are handed to a
 * fresh PairApplier, which map runs over m's entries before into pours the resulting pairs into an
 * empty map.
 */
using clojure.lang;

public class UpdateValsExFn : RestFn {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var NthVar;
    internal static Var IntoVar;
    internal static Var ApplyVar;
    internal static Var MapVar;

    static UpdateValsExFn() {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        NthVar = RT.var("clojure.core", "nth");
        IntoVar = RT.var("clojure.core", "into");
        ApplyVar = RT.var("clojure.core", "apply");
        MapVar = RT.var("clojure.core", "map");
    }

    public UpdateValsExFn() {
    }

    /// <summary>
    /// Example: with m {:a 1}, f + and args (10), the pair [:a 1] becomes [:a (apply + 1 (10))] =
    /// [:a 11], giving {:a 11}.
    /// </summary>
    public object invokeTyped(object m, object f, ISeq args) {
        IFn intoFn = (IFn)IntoVar.getRawRoot();
        PersistentArrayMap emptyMap = PersistentArrayMap.EMPTY;
        IFn mapFn = (IFn)MapVar.getRawRoot();
        PairApplier applier = new PairApplier();
        applier.Function = f;
        applier.args = args;
        // map receives the applier with a metadata map of line, column and source-span entries
        // attached; an empty or nil m gives {}.
        return intoFn.invoke(emptyMap, mapFn.invoke(((IObj)applier).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{LineKey, 16, ColumnKey, 10, SourceSpanKey, (APersistentMap)RT.mapUniqueKeys(new object[]{StartLineKey, 16, StartColumnKey, 10, EndLineKey, 17, EndColumnKey, 32})})), m));
    }

    public override object doInvoke(object m, object f, object args) {
        return invokeTyped(m, f, (ISeq)args);
    }

    public override bool HasArity(int f) {
        if (f < 2) {
            return false;
        }

        return true;
    }

    public override int getRequiredArity() {
        return 2;
    }
}
