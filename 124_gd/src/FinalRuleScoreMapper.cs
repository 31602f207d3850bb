/*
 * Exposes a one-argument function that hands its input to invokeTyped. The :type, :opts and :final
 * keywords and the nth, final-rule-points and assoc vars are resolved once, when the class is
 * first used.
 */
using System;
using clojure.lang;

public partial class FinalRuleScoreMapper : AFunction, Magic.Function<IObj, Object>
{
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword TypeKeyword;
    internal static Keyword FinalKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword OptsKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Var NthVar;
    internal static Var FinalRulePointsVar;
    internal static Var AssocVar;

    /// <summary>
    /// Runs once, before the class is first used. RT.var interns each var, so nornerio.gd.score's
    /// vars need not be defined yet when this runs.
    /// </summary>
    static FinalRuleScoreMapper() {
        StartLineKeyword = RT.keyword(null, "start-line");
        SourceSpanKeyword = RT.keyword(null, "source-span");
        EndColumnKeyword = RT.keyword(null, "end-column");
        TypeKeyword = RT.keyword(null, "type");
        FinalKeyword = RT.keyword(null, "final");
        ColumnKeyword = RT.keyword(null, "column");
        LineKeyword = RT.keyword(null, "line");
        OptsKeyword = RT.keyword(null, "opts");
        EndLineKeyword = RT.keyword(null, "end-line");
        StartColumnKeyword = RT.keyword(null, "start-column");
        NthVar = RT.var("clojure.core", "nth");
        FinalRulePointsVar = RT.var("nornerio.gd.score", "final-rule-points");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public FinalRuleScoreMapper()
    {
    }

    /// <summary>
    /// Every call passes its single argument to invokeTyped unchanged.
    /// </summary>
    public override object invoke(object input) {
        return invokeTyped(input);
    }

    /// <summary>
    /// Only arity 1 is admitted, to match invoke.
    /// </summary>
    public override bool HasArity(int arity){
        if ((arity != 1)) {
            return false;
        }
        return true;
    }
}
