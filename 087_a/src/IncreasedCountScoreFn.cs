/*
 * Builds a map from each count in an inclusive range to a score that starts at 1 and rises by one
 * per count. The two-argument invoke passes range(min, inc(max)) through map-indexed with an
 * IndexedPairFn, which turns each index and count into a [count score] pair, and into pours those
 * pairs into an empty map. The one-argument form supplies 20 as the upper bound.
 */
using System;
using clojure.lang;



public class IncreasedCountScoreFn : AFunction
{

    /// <summary>
    /// In this class these keywords only build the line and column metadata attached to the
    /// IndexedPairFn instance.
    /// </summary>
    internal static Keyword StartLine;

    internal static Keyword SourceSpan;

    internal static Keyword EndColumn;

    internal static Keyword Column;

    internal static Keyword Line;

    internal static Keyword EndLine;
    internal static Keyword StartColumn;
    internal static Var CoreInto;
    internal static Var CoreInc;
    internal static Var CoreRange;
    internal static Var CoreMapIndexed;

    static IncreasedCountScoreFn()
    {
                StartLine = Keyword.intern(null, "start-line");
                SourceSpan = Keyword.intern(null, "source-span");
                EndColumn = Keyword.intern(null, "end-column");
                Column = Keyword.intern(null, "column");
                Line = Keyword.intern(null, "line");
                EndLine = Keyword.intern(null, "end-line");
                StartColumn = Keyword.intern(null, "start-column");
                CoreInto = RT.var("clojure.core", "into");
                CoreInc = RT.var("clojure.core", "inc");
                CoreRange = RT.var("clojure.core", "range");
                CoreMapIndexed = RT.var("clojure.core", "map-indexed");
    }


    public override Object invoke(Object min)
    {
      // With max set to 20, a min of 18 gives {18 1, 19 2, 20 3}, and any min above 20 gives an
      // empty map because the range is empty.
      return ((IFn)this).invoke(min, ((Object)(20L)));
    }


    public override Object invoke(Object min, Object max)
    {
      // inc(max) makes the range include max. For min 7 and max 9 the counts 7 8 9 sit at indexes
      // 0 1 2, so the pairs are [7 1] [8 2] [9 3] and the result is {7 1, 8 2, 9 3}.
      return ((Object)(((IFn)CoreInto.getRawRoot()).invoke(PersistentArrayMap.EMPTY,
        ((IFn)CoreMapIndexed.getRawRoot()).invoke(
          ((IObj)new IndexedPairFn()).withMeta((IPersistentMap)RT.mapUniqueKeys(Line, ((Object)380), Column, ((Object)23), SourceSpan, ((APersistentMap)RT.mapUniqueKeys(StartLine, ((Object)380), StartColumn, ((Object)23), EndLine, ((Object)380), EndColumn, ((Object)52))))),
          ((IFn)CoreRange.getRawRoot()).invoke(min, ((IFn)CoreInc.getRawRoot()).invoke(max))))));
    }

    public override Boolean HasArity(int f)
    {
        switch (f)
        {
        case 1:
        return true;
        case 2:
        return true;
        default:
            return false;
        }
    }
}
