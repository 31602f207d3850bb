/*
 * Chains split-on with n-any-m. split-on of om and n yields pairs, and NAnyMMapPlus turns each
 * pair into a sequence of major-plus-result onmaps. mapcat then joins all of these into one lazy
 * sequence, in the order split-on produced the pairs.
 */
using Keyword = clojure.lang.Keyword;
using clojure.lang;

public class NAnyMSplitPlus : clojure.lang.AFunction
{
    internal static Keyword KwStartLine;
    internal static Keyword KwSourceSpan;
    internal static Keyword KwEndColumn;
    internal static Keyword KwColumn;
    internal static Keyword KwLine;
    internal static Keyword KwEndLine;
    internal static Keyword KwStartColumn;
    
    internal static Var NAnyMVar;
    internal static Var NthVar;
    internal static Var SplitOnVar;
    internal static Var MapVar;
    internal static Var PlusVar;
    internal static Var MapcatVar;
    
    static NAnyMSplitPlus()
    {
        KwStartLine = Keyword.intern((string)null, "start-line");
        KwSourceSpan = Keyword.intern((string)null, "source-span");
        KwEndColumn = Keyword.intern((string)null, "end-column");
        KwColumn = Keyword.intern((string)null, "column");
        KwLine = Keyword.intern((string)null, "line");
        KwEndLine = Keyword.intern((string)null, "end-line");
        KwStartColumn = Keyword.intern((string)null, "start-column");
        NAnyMVar = RT.var("norsavel.poker-utils.combination.onmap", "n-any-m");
        NthVar = RT.var("clojure.core", "nth");
        SplitOnVar = RT.var("norsavel.poker-utils.combination.onmap", "split-on");
        MapVar = RT.var("clojure.core", "map");
        PlusVar = RT.var("norsavel.poker-utils.combination.onmap", "plus");
        MapcatVar = RT.var("clojure.core", "mapcat");
    }
    public NAnyMSplitPlus()
    {
    }
    /// <summary>
    /// n of one num, then m of another, then any p of the rest: each as one onmap.
    /// </summary>
    public override object invoke(object om, object n, object m, object p)
    {
        // A new closure carries m and p, because mapcat hands the mapped function only the pair.
        NAnyMMapPlus plus = new NAnyMMapPlus();
        plus.m = m;
        plus.p = p;
        // Example: if split-on yields two pairs and n-any-m gives three results for the first
        // pair's minor and none for the second, the output holds three onmaps. All three are built
        // on the first pair's major.
        return ((IFn)MapcatVar.getRawRoot()).invoke(plus, ((IFn)SplitOnVar.getRawRoot()).invoke(om, n));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 4)
        {
            return false;
        }
        return true;
    }
}
