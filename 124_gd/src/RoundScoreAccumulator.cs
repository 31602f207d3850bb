/*
 * One seat's step of a round-rule reduce. It asks single-rule-points for the points of seat pos,
 * passing the captured rule, the score from before the reduce and the round summary. It then adds
 * those points to the seat's slot in the current round record and in the running total. Finally it
 * records them under the seat's last-round detail, keyed by the rule type.
 */
using clojure.lang;

public class RoundScoreAccumulator : AFunction
{
    internal static Keyword RecordsKeyword;
    internal static Keyword LastRoundDetailKeyword;
    internal static Keyword TotalKeyword;
    internal static Keyword RoundsKeyword;
    internal static Keyword DetailKeyword;
    internal static Var SingleRulePointsVar;
    internal static Var PlusVar;
    internal static Var AssocInVar;
    internal static Var UpdateInVar;
    internal object rule;
    internal object Scores;
    internal object RoundDetail;
    /// <summary>
    /// Index into :rounds :records of the round being scored, set by the caller to the last record.
    /// </summary>
    internal int RoundIndex;
    internal object type;

    static RoundScoreAccumulator() {
        RecordsKeyword = RT.keyword(null, "records");
        LastRoundDetailKeyword = RT.keyword(null, "last-round-detail");
        TotalKeyword = RT.keyword(null, "total");
        RoundsKeyword = RT.keyword(null, "rounds");
        DetailKeyword = RT.keyword(null, "detail");
        SingleRulePointsVar = RT.var("nornerio.gd.score", "single-rule-points");
        PlusVar = RT.var("clojure.core", "+");
        AssocInVar = RT.var("clojure.core", "assoc-in");
        UpdateInVar = RT.var("clojure.core", "update-in");
    }

    public RoundScoreAccumulator()
    {
    }

    public override object invoke(object score, object pos) {
        object points = ((IFn)SingleRulePointsVar.getRawRoot()).invoke(rule, Scores, RoundDetail, pos);
        IFn updateIn = (IFn)UpdateInVar.getRawRoot();
        // update-in with + adds the points to the number already there, so the slot must be
        // pre-filled, for example with 0.
        object s = updateIn.invoke(score, RT.vector(RoundsKeyword, RecordsKeyword, RoundIndex, pos), PlusVar.getRawRoot(), points);
        s = updateIn.invoke(s, RT.vector(RoundsKeyword, TotalKeyword, pos), PlusVar.getRawRoot(), points);
        // assoc-in replaces rather than adds, so a second rule of the same type in one round
        // leaves only its own points in the detail.
        return ((IFn)AssocInVar.getRawRoot()).invoke(s, RT.vector(LastRoundDetailKeyword, pos, DetailKeyword, type), points);
    }

    public override bool HasArity(int arity){
        if ((arity != 2)) {
            return false;
        }
        return true;
    }
}
