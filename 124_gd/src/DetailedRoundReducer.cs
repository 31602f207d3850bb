/*
 * Applies one round rule to every seat of the newest round. It builds a RoundScoreAccumulator that
 * carries the rule, its type, the score and the round summary, then reduces that step over seat
 * positions 0 to player count minus one, threading the score through. The round to write is fixed
 * once, before the reduce, as the last entry of the score's :rounds :records. That record must
 * therefore already be appended, as ZeroedRecordsBuilder does before it runs its rule functions.
 */
using clojure.lang;

public class DetailedRoundReducer : AFunction
{
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword RecordsKeyword;
    internal static Keyword LastRoundDetailKeyword;
    internal static Keyword TotalKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword PlayersKeyword;
    internal static Keyword RoundsKeyword;
    internal static Keyword DetailKeyword;
    internal static Var CountVar;
    internal static Var RangeVar;
    internal static Var SingleRulePointsVar;
    internal static Var DecVar;
    internal static Var ReduceVar;
    internal static Var PlusVar;
    internal static Var AssocInVar;
    internal static Var UpdateInVar;
    /// <summary>
    /// The rule map handed on to single-rule-points for each seat.
    /// </summary>
    internal object rule;
    /// <summary>
    /// The rule's type, which the accumulator uses as the key of each seat's points under
    /// :last-round-detail.
    /// </summary>
    internal object type;

    static DetailedRoundReducer() {
        StartLineKeyword = RT.keyword(null, "start-line");
        SourceSpanKeyword = RT.keyword(null, "source-span");
        EndColumnKeyword = RT.keyword(null, "end-column");
        ColumnKeyword = RT.keyword(null, "column");
        RecordsKeyword = RT.keyword(null, "records");
        LastRoundDetailKeyword = RT.keyword(null, "last-round-detail");
        TotalKeyword = RT.keyword(null, "total");
        LineKeyword = RT.keyword(null, "line");
        EndLineKeyword = RT.keyword(null, "end-line");
        StartColumnKeyword = RT.keyword(null, "start-column");
        PlayersKeyword = RT.keyword(null, "players");
        RoundsKeyword = RT.keyword(null, "rounds");
        DetailKeyword = RT.keyword(null, "detail");
        CountVar = RT.var("clojure.core", "count");
        RangeVar = RT.var("clojure.core", "range");
        SingleRulePointsVar = RT.var("nornerio.gd.score", "single-rule-points");
        DecVar = RT.var("clojure.core", "dec");
        ReduceVar = RT.var("clojure.core", "reduce");
        PlusVar = RT.var("clojure.core", "+");
        AssocInVar = RT.var("clojure.core", "assoc-in");
        UpdateInVar = RT.var("clojure.core", "update-in");
    }

    public DetailedRoundReducer()
    {
    }

    /// <summary>
    /// Scores every position of the summary by this rule into the round the score ends with.
    /// </summary>
    public override object invoke(object score, object detail) {
        // A new step object is made on each call, so the captured score, summary and round index
        // belong to this one reduce only.
        RoundScoreAccumulator step = new RoundScoreAccumulator();
        step.rule = rule;
        step.type = type;
        // The step keeps the score as it was on entry, so every seat's points are computed from
        // the same score rather than from the running one.
        step.Scores = score;
        step.RoundDetail = detail;
        // Index of the newest round record: with three entries in :rounds :records, the count 3
        // minus one gives 2.
        step.RoundIndex = RT.intCast(((IFn)DecVar.getRawRoot()).invoke(((IFn)CountVar.getRawRoot()).invoke(RT.get(RT.get(score, RoundsKeyword), RecordsKeyword))));
        // Reduces over seats 0 to n-1, where n is the number of :players in the summary, with the
        // score as the initial value. With no players the range is empty and the score comes back
        // unchanged.
        return ((IFn)ReduceVar.getRawRoot()).invoke(step, score, ((IFn)RangeVar.getRawRoot()).invoke(((IFn)CountVar.getRawRoot()).invoke(RT.get(detail, PlayersKeyword))));
    }

    public override bool HasArity(int arity){
        if ((arity != 2)) {
            return false;
        }
        return true;
    }
}
