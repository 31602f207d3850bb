/*
 * Builds an onmap from a sequence of nums by reducing onmap -add over them. The reduction starts
 * from an empty onmap created with a comparator tied to the given rank map. That comparator is a
 * NumComparer whose extraArg carries the rank map into compare-num on every comparison.
 */
using clojure.lang;
using System;
public class NumMapBuilder : AFunction {
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Var OnmapEmptyVar;
    internal static Var OnmapAddVar;
    internal static Var ReduceVar;
    internal static Var CompareNumVar;
    /// <summary>
    /// The onmap of nums whose per-count sets sort by compare-num under rank-map.
    /// </summary>
    public override object invoke(object nums, object rankMap) {
        // A fresh comparator is made on each call, so each build keeps its own rank map. One
        // shared instance would let concurrent calls overwrite each other's extraArg.
        NumComparer compare = new NumComparer();
        compare.extraArg = rankMap;
        // reduce calls -add with the onmap built so far and the next num. With no nums, it returns
        // the empty onmap as it was created.
        return ((IFn)ReduceVar.getRawRoot()).invoke(OnmapAddVar.getRawRoot(), ((IFn)OnmapEmptyVar.getRawRoot()).invoke(compare), nums);
    }
    public override bool HasArity(int arity) {
        switch (arity) {
        case 2:
            return true;
        default:
            return false;
        }
    }
    static NumMapBuilder() {
        StartLineKeyword = Keyword.intern((String)null, "start-line");
        SourceSpanKeyword = Keyword.intern((String)null, "source-span");
        EndColumnKeyword = Keyword.intern((String)null, "end-column");
        ColumnKeyword = Keyword.intern((String)null, "column");
        LineKeyword = Keyword.intern((String)null, "line");
        EndLineKeyword = Keyword.intern((String)null, "end-line");
        StartColumnKeyword = Keyword.intern((String)null, "start-column");
        OnmapEmptyVar = RT.var("norsavel.poker-utils.combination.onmap", "empty");
        OnmapAddVar = RT.var("norsavel.poker-utils.combination.onmap", "-add");
        ReduceVar = RT.var("clojure.core", "reduce");
        CompareNumVar = RT.var("norsavel.big-two.combination.rank", "compare-num");
    }
}
