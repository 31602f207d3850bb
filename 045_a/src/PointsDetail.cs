/*
 * Labels each score in a sequence with its index and groups the labelled entries by sign.
 * PointsDetail runs map-indexed with PositionedPoint to turn every score into a {:pos index :point
 * score} map. It then runs group-by with ScoreOutcome to file each map under :win, :lose or :zero.
 * In the result, a key appears only for an outcome that occurs, and each key holds a vector of
 * entries in input order. None of the three classes keeps state between calls.
 */
using System;
using Object = System.Object;

/// <summary>
/// Classification function handed to group-by; the keyword it returns becomes the grouping key.
/// </summary>
public class ScoreOutcome : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ZeroKey;
    internal static clojure.lang.Keyword ElseKey;
    internal static clojure.lang.Keyword LoseKey;
    internal static clojure.lang.Keyword PointKey;
    internal static clojure.lang.Keyword WinKey;
    internal static clojure.lang.Var GreaterThanVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredVar;
    internal static clojure.lang.Var LessThanVar;
    static ScoreOutcome() {
        ZeroKey = clojure.lang.Keyword.intern((string)null, "zero");
        ElseKey = clojure.lang.Keyword.intern((string)null, "else");
        LoseKey = clojure.lang.Keyword.intern((string)null, "lose");
        PointKey = clojure.lang.Keyword.intern((string)null, "point");
        WinKey = clojure.lang.Keyword.intern((string)null, "win");
        GreaterThanVar = clojure.lang.RT.var("clojure.core", ">");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
        LessThanVar = clojure.lang.RT.var("clojure.core", "<");
    }
    public ScoreOutcome() {
    }
    public override clojure.lang.Keyword invokeTyped(object entry) {
        object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(entry);
        // An entry given as a seq is turned into a map of alternating keys and values before
        // :point is read.
        object detail = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)entry)) : entry;
        object point = clojure.lang.RT.@get(detail, (object)PointKey);
        // The test runs > before <, so a positive point yields :win without the second comparison.
        // Comparing against the long 0 uses Clojure numeric comparison, so int, long and double
        // points all work.
        object positive = ((clojure.lang.IFn)GreaterThanVar.getRawRoot()).invoke(point, (object)0L);
        clojure.lang.Keyword outcome;
        if (!(positive is bool ? (bool)positive : positive != null)) {
            object negative = ((clojure.lang.IFn)LessThanVar.getRawRoot()).invoke(point, (object)0L);
            // Only a point that is neither above nor below 0 reaches :zero; for example -1 gives
            // :lose and 0 gives :zero.
            outcome = (negative is bool ? (bool)negative : negative != null) ? LoseKey : ZeroKey;
        } else {
            outcome = WinKey;
        }
        return outcome;
    }
    /// <summary>
    /// The untyped invoke that group-by calls delegates to invokeTyped, so both paths classify the
    /// same way.
    /// </summary>
    public override object invoke(object entry) {
        return invokeTyped(entry);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
public class PositionedPoint : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword PointKey;
    static PositionedPoint() {
        PosKey = clojure.lang.Keyword.intern((string)null, "pos");
        PointKey = clojure.lang.Keyword.intern((string)null, "point");
    }
    public PositionedPoint() {
    }
    /// <summary>
    /// map-indexed calls this with the index first and the element second; for example, the third
    /// score 0 becomes {:pos 2 :point 0}.
    /// </summary>
    public override clojure.lang.APersistentMap invokeTyped(object pos, object point) {
        return (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{PosKey, pos, PointKey, point});
    }
    public override object invoke(object pos, object point) {
        return invokeTyped(pos, point);
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Entry point; it keeps no per-call state, so one instance can be reused.
/// </summary>
public class PointsDetail : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ZeroKey;
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword ElseKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword LoseKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword PointKey;
    internal static clojure.lang.Keyword WinKey;
    internal static clojure.lang.Var GroupByVar;
    internal static clojure.lang.Var GreaterThanVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredVar;
    internal static clojure.lang.Var MapIndexedVar;
    internal static clojure.lang.Var LessThanVar;
    static PointsDetail() {
        ZeroKey = clojure.lang.Keyword.intern((string)null, "zero");
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        ElseKey = clojure.lang.Keyword.intern((string)null, "else");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        PosKey = clojure.lang.Keyword.intern((string)null, "pos");
        LoseKey = clojure.lang.Keyword.intern((string)null, "lose");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        PointKey = clojure.lang.Keyword.intern((string)null, "point");
        WinKey = clojure.lang.Keyword.intern((string)null, "win");
        GroupByVar = clojure.lang.RT.var("clojure.core", "group-by");
        GreaterThanVar = clojure.lang.RT.var("clojure.core", ">");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
        MapIndexedVar = clojure.lang.RT.var("clojure.core", "map-indexed");
        LessThanVar = clojure.lang.RT.var("clojure.core", "<");
    }
    public PointsDetail() {
    }
    public override object invoke(object points) {
        // map-indexed yields a lazy seq that group-by consumes. Example: points [3 -1 0 5] give
        // {:win [{:pos 0 :point 3} {:pos 3 :point 5}], :lose [{:pos 1 :point -1}], :zero [{:pos 2
        // :point 0}]}. Empty or nil points give an empty map. Neither function object reads the
        // metadata attached to it.
        return ((clojure.lang.IFn)GroupByVar.getRawRoot()).invoke((object)((clojure.lang.IObj)(object)new ScoreOutcome()).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, (object)1471, ColumnKey, (object)19, SourceSpanKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, (object)1471, StartColumnKey, (object)19, EndLineKey, (object)1474, EndColumnKey, (object)39})})), (object)((clojure.lang.IFn)MapIndexedVar.getRawRoot()).invoke((object)((clojure.lang.IObj)(object)new PositionedPoint()).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, (object)1470, ColumnKey, (object)22, SourceSpanKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, (object)1470, StartColumnKey, (object)22, EndLineKey, (object)1470, EndColumnKey, (object)57})})), points));
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
