/// <summary>
/// Builds a new map with the same keys as m and each value replaced by f applied to it. A
/// PairMapper holding f turns every [key value] entry into [key (f value)], map walks m's entries,
/// and into pours the resulting pairs into an empty map. The var update-map-vals is bound to an
/// instance, and DigMultiplierConfigFn and MultiplierConfigBuilder use it to scale values.
/// </summary>
public class MapValuesUpdater : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Keyword StartLineKey;
    internal static global::clojure.lang.Keyword SourceSpanKey;
    internal static global::clojure.lang.Keyword EndColumnKey;
    internal static global::clojure.lang.Keyword ColumnKey;
    internal static global::clojure.lang.Keyword LineKey;
    internal static global::clojure.lang.Keyword EndLineKey;
    internal static global::clojure.lang.Keyword StartColumnKey;
    internal static global::clojure.lang.Var NthVar;
    internal static global::clojure.lang.Var IntoVar;
    internal static global::clojure.lang.Var MapVar;
    static MapValuesUpdater()
    {
        StartLineKey = global::clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKey = global::clojure.lang.Keyword.intern(null, "source-span");
        EndColumnKey = global::clojure.lang.Keyword.intern(null, "end-column");
        ColumnKey = global::clojure.lang.Keyword.intern(null, "column");
        LineKey = global::clojure.lang.Keyword.intern(null, "line");
        EndLineKey = global::clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKey = global::clojure.lang.Keyword.intern(null, "start-column");
        NthVar = global::clojure.lang.RT.var("clojure.core", "nth");
        IntoVar = global::clojure.lang.RT.var("clojure.core", "into");
        MapVar = global::clojure.lang.RT.var("clojure.core", "map");
    }
    public MapValuesUpdater()
    {
    }
    public override object invoke(object m, object f)
    {
        global::clojure.lang.IFn intoFn = (global::clojure.lang.IFn)global::MapValuesUpdater.IntoVar.getRawRoot();
        global::clojure.lang.PersistentArrayMap emptyMap = global::clojure.lang.PersistentArrayMap.EMPTY;
        global::clojure.lang.IFn mapFn = (global::clojure.lang.IFn)global::MapValuesUpdater.MapVar.getRawRoot();
        // Each call gets its own PairMapper, because f is stored in the instance field Mapper
        // rather than passed with each entry.
        global::PairMapper pairMapper = new global::PairMapper();
        pairMapper.Mapper = f;
        // Example: m {:a 1 :b 2} with f inc gives {:a 2 :b 3}, and an empty or nil m gives {}. The
        // metadata attached to the mapper holds only source line and column numbers.
        return intoFn.invoke(emptyMap, mapFn.invoke(((global::clojure.lang.IObj)((global::clojure.lang.IObj)pairMapper)).withMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::MapValuesUpdater.LineKey, 12, global::MapValuesUpdater.ColumnKey, 18, global::MapValuesUpdater.SourceSpanKey, global::clojure.lang.RT.mapUniqueKeys(global::MapValuesUpdater.StartLineKey, 12, global::MapValuesUpdater.StartColumnKey, 18, global::MapValuesUpdater.EndLineKey, 12, global::MapValuesUpdater.EndColumnKey, 39))), m));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}
