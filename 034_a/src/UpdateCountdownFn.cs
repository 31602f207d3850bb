/*
 * Records a countdown delta in the game, then applies timeout updates for its acts. The delta is
 * stored under :countdown, keyed by its :sn through sorted-assoc, and a CountdownReducer carrying
 * the same delta is folded over the delta's :acts, starting from the updated game. Each act entry
 * at a position other than 100 that can play triggers update-timeout, so one call can apply
 * several timeouts.
 */
using clojure.lang;
using Var = clojure.lang.Var;
using Namespace = clojure.lang.Namespace;
using Magic;

public class UpdateCountdownFn : AFunction
{
    internal static readonly Keyword StartLineKey = Keyword.intern(null, "start-line");
    internal static readonly Keyword SourceSpanKey = Keyword.intern(null, "source-span");
    internal static readonly Keyword TimeoutKey = Keyword.intern(null, "timeout?");
    internal static readonly Keyword EndColumnKey = Keyword.intern(null, "end-column");
    internal static readonly Keyword PosKey = Keyword.intern(null, "pos");
    internal static readonly Keyword ColumnKey = Keyword.intern(null, "column");
    internal static readonly Keyword LineKey = Keyword.intern(null, "line");
    internal static readonly Keyword CountdownKey = Keyword.intern(null, "countdown");
    internal static readonly Keyword EndLineKey = Keyword.intern(null, "end-line");
    internal static readonly Keyword StartColumnKey = Keyword.intern(null, "start-column");
    internal static readonly Keyword SnKey = Keyword.intern(null, "sn");
    internal static readonly Keyword PlayKey = Keyword.intern(null, "play");
    internal static readonly Keyword ActsKey = Keyword.intern(null, "acts");
    internal static readonly Var NthVar = RT.var("clojure.core", "nth");
    internal static readonly Var UpdateTimeoutVar = RT.var("nornerio.card-game.core", "update-timeout");
    internal static readonly Var SetVar = RT.var("clojure.core", "set");
    internal static readonly Var SortedAssocVar = RT.var("nornerio.card-game.core", "sorted-assoc");
    internal static readonly Var ContainsVar = RT.var("clojure.core", "contains?");
    internal static readonly Var UpdateVar = RT.var("clojure.core", "update");
    internal static readonly Var ReduceVar = RT.var("clojure.core", "reduce");
    internal static readonly Var AssocVar = RT.var("clojure.core", "assoc");
    internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
    internal static readonly Var IsSeqVar = RT.var("clojure.core", "seq?");
    internal static readonly Var NotEqualsVar = RT.var("clojure.core", "not=");

    /// <summary>
    /// A seq is turned into a hash map from its key and value pairs so lookups work; any other
    /// value, including a map or nil, is returned as is.
    /// </summary>
    static object ToMap(object x) => RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(x)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(x)) : x;

    public override bool HasArity(int arity) => arity == 2;
    public override object invoke(object game, object delta)
    {
        object m = ToMap(delta);
        object sn = RT.get(m, SnKey);
        object acts = RT.get(m, ActsKey);
        // update calls sorted-assoc with the existing :countdown value, sn and the original delta,
        // not the converted map.
        object g = ((IFn)UpdateVar.getRawRoot()).invoke(game, CountdownKey, SortedAssocVar.getRawRoot(), sn, delta);
        CountdownReducer reducer = new CountdownReducer();
        // The reducer needs the delta before the reduce starts; a new instance is made per call,
        // so calls don't share it.
        reducer.delta = delta;
        object reducerWithMeta = ((IObj)reducer).withMeta((IPersistentMap)RT.mapUniqueKeys(LineKey, 118, ColumnKey, 12, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 118, StartColumnKey, 12, EndLineKey, 122, EndColumnKey, 72)));
        // With empty or missing acts, reduce returns g with only the countdown stored.
        return ((IFn)ReduceVar.getRawRoot()).invoke(reducerWithMeta, g, acts);
    }
}
