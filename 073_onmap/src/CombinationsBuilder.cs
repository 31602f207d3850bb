/*
 * Produces the single-num splits of an onmap. nums-more picks candidate nums from om and n, and
 * map runs SplitByNumber on each. Every result is a pair of the taken onmap and minus of om and
 * that part. The result is the lazy sequence from map, so each split is computed only when
 * consumed.
 */
using Keyword = clojure.lang.Keyword;
using clojure.lang;

public class CombinationsBuilder : clojure.lang.AFunction
{
    internal static Keyword KwStartLine;
    internal static Keyword KwSourceSpan;
    internal static Keyword KwEndColumn;
    internal static Keyword KwColumn;
    internal static Keyword KwLine;
    internal static Keyword KwEndLine;
    internal static Keyword KwStartColumn;
    
    internal static Var MinusVar;
    internal static Var NumsMoreVar;
    internal static Var EmptyOfVar;
    internal static Var AddOnmapVar;
    internal static Var ReduceVar;
    internal static Var MapVar;
    internal static Var RepeatVar;
    
    static CombinationsBuilder()
    {
        KwStartLine = Keyword.intern((string)null, "start-line");
        KwSourceSpan = Keyword.intern((string)null, "source-span");
        KwEndColumn = Keyword.intern((string)null, "end-column");
        KwColumn = Keyword.intern((string)null, "column");
        KwLine = Keyword.intern((string)null, "line");
        KwEndLine = Keyword.intern((string)null, "end-line");
        KwStartColumn = Keyword.intern((string)null, "start-column");
        MinusVar = RT.var("norsavel.poker-utils.combination.onmap", "minus");
        NumsMoreVar = RT.var("norsavel.poker-utils.combination.onmap", "nums-more");
        EmptyOfVar = RT.var("norsavel.poker-utils.combination.onmap", "empty-of");
        AddOnmapVar = RT.var("norsavel.poker-utils.combination.onmap", "-add");
        ReduceVar = RT.var("clojure.core", "reduce");
        MapVar = RT.var("clojure.core", "map");
        RepeatVar = RT.var("clojure.core", "repeat");
    }
    public CombinationsBuilder()
    {
    }
    /// <summary>
    /// Every way to split n of one num off om: for each num held at least n times, [taken, left].
    /// </summary>
    public override object invoke(object om, object n)
    {
        // A fresh SplitByNumber carries om and n, because map passes it only the num. Since each
        // call builds its own instance, concurrent calls never share these fields.
        SplitByNumber split = new SplitByNumber();
        split.om = om;
        split.n = n;
        // Example: with n = 2, if nums-more yields (3 9), the output holds two pairs. One adds 3
        // twice to an empty-of onmap and the other adds 9 twice, each paired with what minus
        // leaves of om.
        return ((IFn)MapVar.getRawRoot()).invoke(split, ((IFn)NumsMoreVar.getRawRoot()).invoke(om, n));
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
