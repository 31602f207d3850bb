/*
 * A one-argument function object that passes its argument to invokeTyped. Its shared static state
 * is set once by the static constructor. That state holds the keywords :type, :final and :opts,
 * keys named for source positions such as :line, :column and :source-span, and the vars
 * final-rule-points, nth and assoc.
 */
using System;
using Magic;
using clojure.lang;
using c=clojure.lang;



public partial class ScoreFinalBuilder : c.AFunction, Function<IObj, System.Object>
{
    /// <summary>
    /// Interned keywords are unique per name, so these fields are identical to the same keywords
    /// used anywhere else in the program.
    /// </summary>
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
    /// Var lookups here only resolve names; the functions behind them are read later, when they are
    /// called.
    /// </summary>
    static ScoreFinalBuilder()
    {
        ScoreFinalBuilder.StartLineKey = Keyword.intern((string)null, "start-line");
        ScoreFinalBuilder.SourceSpanKey = Keyword.intern((string)null, "source-span");
        ScoreFinalBuilder.EndColumnKey = Keyword.intern((string)null, "end-column");
        ScoreFinalBuilder.TypeKey = Keyword.intern((string)null, "type");
        ScoreFinalBuilder.FinalKey = Keyword.intern((string)null, "final");
        ScoreFinalBuilder.ColumnKey = Keyword.intern((string)null, "column");
        ScoreFinalBuilder.LineKey = Keyword.intern((string)null, "line");
        ScoreFinalBuilder.OptsKey = Keyword.intern((string)null, "opts");
        ScoreFinalBuilder.EndLineKey = Keyword.intern((string)null, "end-line");
        ScoreFinalBuilder.StartColumnKey = Keyword.intern((string)null, "start-column");
        ScoreFinalBuilder.FinalRulePointsVar = RT.@var("norsavel.meta-game.score.core", "final-rule-points");
        ScoreFinalBuilder.NthVar = RT.@var("clojure.core", "nth");
        ScoreFinalBuilder.AssocVar = RT.@var("clojure.core", "assoc");
    }

    public ScoreFinalBuilder()
    {
    }

    public override System.Object invoke(System.Object arg)
    {
        return invokeTyped(arg);
    }

    public override bool HasArity(System.Int32 arity)
    {
        // One argument is the only accepted call shape.
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
