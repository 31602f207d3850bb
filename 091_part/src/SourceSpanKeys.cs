/*
 * Takes one om value, gets the results of the var any-n for it with 5, and lazily keeps those that
 * SingleNumberCountCheck accepts. StraightFlushCandidates hands an instance of this class to
 * invoke-onmaps, so this filtered sequence is the per-item work of that candidate search.
 */
using clojure.lang;

/// <summary>
/// Function object holding interned keywords and vars, of arity one.
/// </summary>
public class SourceSpanKeys : AFunction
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

    internal static Var AnyN;

    internal static Var NumsEqual;

    /// <summary>
    /// The static constructor interns unqualified keywords and looks vars up by namespace and name
    /// once, on first use of the class. Later calls reuse these objects.
    /// </summary>
    static SourceSpanKeys()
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
        AnyN = RT.var("norsavel.poker-utils.combination.onmap", "any-n");
        NumsEqual = RT.var("norsavel.poker-utils.combination.onmap", "-nums-equal");
    }

    /// <summary>
    /// Every onmap of 5 nums, each held once.
    /// </summary>
    public override object invoke(object om)
    {
        // filter is lazy, so SingleNumberCountCheck runs on an item only when a consumer reaches
        // it. Creating a new predicate on each call gives the same result, because that class
        // holds no instance state. 5L is a long, Clojure's default integer type.
        return ((IFn)Filter.getRawRoot()).invoke(new SingleNumberCountCheck(), ((IFn)AnyN.getRawRoot()).invoke(om, 5L));
    }

    /// <summary>
    /// Declares arity 1 only, matching the single invoke override. Any other count returns false.
    /// </summary>
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
}
