using System;
using Magic;
using clojure.lang;
using c=clojure.lang;



public partial class CopyPositionMeta : c.AFunction, Function<IObj, System.Object>
{
    internal static Keyword StartLineKey;

    internal static Keyword SourceSpanKey;

    internal static Keyword EndColumnKey;

    internal static Keyword TypeKey;

    internal static Keyword FinalKey;

    internal static Keyword ColumnKey;

    internal static Keyword LineKey;

    internal static Keyword OptsKey;

    internal static Keyword EndLineKey;

    internal static Keyword StartColumnKey;

    internal static Var FinalRulePointsVar;

    internal static Var NthVar;

    internal static Var AssocVar;

    /// <summary>
    /// The position keywords (line, column, span) are interned here so source-position metadata can
    /// be read and written under the same keys.
    /// </summary>
    static CopyPositionMeta()
    {
        CopyPositionMeta.StartLineKey = Keyword.intern((string)null, "start-line");
        CopyPositionMeta.SourceSpanKey = Keyword.intern((string)null, "source-span");
        CopyPositionMeta.EndColumnKey = Keyword.intern((string)null, "end-column");
        CopyPositionMeta.TypeKey = Keyword.intern((string)null, "type");
        CopyPositionMeta.FinalKey = Keyword.intern((string)null, "final");
        CopyPositionMeta.ColumnKey = Keyword.intern((string)null, "column");
        CopyPositionMeta.LineKey = Keyword.intern((string)null, "line");
        CopyPositionMeta.OptsKey = Keyword.intern((string)null, "opts");
        CopyPositionMeta.EndLineKey = Keyword.intern((string)null, "end-line");
        CopyPositionMeta.StartColumnKey = Keyword.intern((string)null, "start-column");
        // The final-rule-points var, nth and assoc are bound once here; the metadata copy works
        // against these shared vars rather than resolving them per call.
        CopyPositionMeta.FinalRulePointsVar = RT.@var("norsavel.meta-game.score.core", "final-rule-points");
        CopyPositionMeta.NthVar = RT.@var("clojure.core", "nth");
        CopyPositionMeta.AssocVar = RT.@var("clojure.core", "assoc");
    }

    public CopyPositionMeta()
    {
    }

    /// <summary>
    /// The untyped one-argument entry forwards to invokeTyped, so both call paths share one
    /// implementation.
    /// </summary>
    public override System.Object invoke(System.Object arg)
    {
        return invokeTyped(arg);
    }

    /// <summary>
    /// Only single-argument calls are accepted, matching the invoke overload above.
    /// </summary>
    public override bool HasArity(System.Int32 arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
