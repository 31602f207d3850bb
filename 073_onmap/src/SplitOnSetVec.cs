/*
 * Splits om twice to combine parts of two nums. split-on of om and n gives the first pairs, and
 * SplitOnMapFn splits each remainder again with m and adds the two taken parts with plus. mapcat
 * flattens the results, then set and vec turn them into a vector without equal entries.
 */
using Keyword = clojure.lang.Keyword;
using clojure.lang;

public class SplitOnSetVec : clojure.lang.AFunction
{
    internal static Keyword KwStartLine;
    internal static Keyword KwSourceSpan;
    internal static Keyword KwEndColumn;
    internal static Keyword KwColumn;
    internal static Keyword KwLine;
    internal static Keyword KwEndLine;
    internal static Keyword KwStartColumn;
    
    internal static Var NthVar;
    internal static Var SetVar;
    internal static Var FirstVar;
    internal static Var SplitOnVar;
    internal static Var MapVar;
    internal static Var VecVar;
    internal static Var PlusVar;
    internal static Var MapcatVar;
    
    static SplitOnSetVec()
    {
        KwStartLine = Keyword.intern((string)null, "start-line");
        KwSourceSpan = Keyword.intern((string)null, "source-span");
        KwEndColumn = Keyword.intern((string)null, "end-column");
        KwColumn = Keyword.intern((string)null, "column");
        KwLine = Keyword.intern((string)null, "line");
        KwEndLine = Keyword.intern((string)null, "end-line");
        KwStartColumn = Keyword.intern((string)null, "start-column");
        NthVar = RT.var("clojure.core", "nth");
        SetVar = RT.var("clojure.core", "set");
        FirstVar = RT.var("clojure.core", "first");
        SplitOnVar = RT.var("norsavel.poker-utils.combination.onmap", "split-on");
        MapVar = RT.var("clojure.core", "map");
        VecVar = RT.var("clojure.core", "vec");
        PlusVar = RT.var("norsavel.poker-utils.combination.onmap", "plus");
        MapcatVar = RT.var("clojure.core", "mapcat");
    }
    public SplitOnSetVec()
    {
    }
    /// <summary>
    /// n of one num and m of another, each as one onmap, without repeats.
    /// </summary>
    public override object invoke(object om, object n, object m)
    {
        // The closure holds m, because mapcat passes SplitOnMapFn only each first-level pair.
        SplitOnMapFn plus = new SplitOnMapFn();
        plus.m = m;
        // set removes equal onmaps. For example, when n equals m, taking num a then num b and
        // taking b then a can both produce a result, and only one is kept if they are equal. vec
        // then builds an eager vector in hash-set order, so the whole result is realized at once,
        // unlike the lazy siblings.
        return ((IFn)VecVar.getRawRoot()).invoke(((IFn)SetVar.getRawRoot()).invoke(((IFn)MapcatVar.getRawRoot()).invoke(plus, ((IFn)SplitOnVar.getRawRoot()).invoke(om, n))));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }
        return true;
    }
}
