/*
 * Takes cards and builds a filtered sequence in two stages. First, the var invoke-onmaps is called
 * with a new SourceSpanKeys function and the cards. Then each item it returns is kept only if
 * NoStraightOrFlush reports that the vars straights and flushes give nothing for it. The keeping
 * runs lazily through filter, so the straight and flush checks happen as the caller consumes the
 * result.
 */
using clojure.lang;

public class StraightFlushCandidates : AFunction
{
    internal static Keyword StartLine;

    internal static Keyword SourceSpan;

    internal static Keyword EndColumn;

    internal static Keyword Column;

    internal static Keyword Line;

    internal static Keyword EndLine;

    internal static Keyword StartColumn;

    internal static Var Equals;

    internal static Var CountOnmap;

    internal static Var Count;

    internal static Var Filter;

    internal static Var Straights;

    internal static Var Flushes;

    internal static Var Concat;

    internal static Var AnyN;

    internal static Var NumsEqual;

    internal static Var InvokeOnmaps;

    internal static Var IsEmpty;

    /// <summary>
    /// Keywords are interned and vars resolved here once, when the class is first touched. Invoke
    /// reads each var's root on every call, so a redefined root is used and thread-local bindings
    /// are not.
    /// </summary>
    static StraightFlushCandidates()
    {
        StartLine = Keyword.intern((string)null, "start-line");
        SourceSpan = Keyword.intern((string)null, "source-span");
        EndColumn = Keyword.intern((string)null, "end-column");
        Column = Keyword.intern((string)null, "column");
        Line = Keyword.intern((string)null, "line");
        EndLine = Keyword.intern((string)null, "end-line");
        StartColumn = Keyword.intern((string)null, "start-column");
        Equals = RT.var("clojure.core", "=");
        CountOnmap = RT.var("norsavel.poker-utils.combination.onmap", "count-om");
        Count = RT.var("clojure.core", "count");
        Filter = RT.var("clojure.core", "filter");
        Straights = RT.var("norsavel.poker-utils.combination", "straights");
        Flushes = RT.var("norsavel.poker-utils.combination", "flushes");
        Concat = RT.var("clojure.core", "concat");
        AnyN = RT.var("norsavel.poker-utils.combination.onmap", "any-n");
        NumsEqual = RT.var("norsavel.poker-utils.combination.onmap", "-nums-equal");
        InvokeOnmaps = RT.var("norsavel.poker-utils.combination", "invoke-onmaps");
        IsEmpty = RT.var("clojure.core", "empty?");
    }

    public override object invoke(object cards)
    {
        // Whatever invoke-onmaps returns must be seqable for filter. A nil gives an empty lazy
        // sequence, so this method's result is never nil.
        return ((IFn)Filter.getRawRoot()).invoke(new NoStraightOrFlush(), ((IFn)InvokeOnmaps.getRawRoot()).invoke(new SourceSpanKeys(), cards));
    }

    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
}
