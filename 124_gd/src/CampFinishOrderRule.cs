using clojure.lang;

/// <summary>
/// Method for single-rule-points under :camp-finish-order. It reads :finish-order, :players and
/// :base-score from :opts and combines them with count, * and +.
/// </summary>
public class CampFinishOrderRule : AFunction
{
    internal static Keyword FinishOrderKeyword;
    internal static Keyword RoundRoleKeyword = RT.keyword(null, "round-role");
    internal static Keyword WinnerKeyword = RT.keyword(null, "winner");
    internal static Keyword OptsKeyword;
    internal static Keyword PlayersKeyword;
    internal static Keyword BaseScoreKeyword;
    internal static Var CountVar;
    internal static Var MultiplyVar;
    internal static Var SeqPredicateVar;
    internal static Var PlusVar;
    internal static Var GetInVar;
    internal static Var SeqVar;

    static CampFinishOrderRule() {
        FinishOrderKeyword = RT.keyword(null, "finish-order");
        OptsKeyword = RT.keyword(null, "opts");
        PlayersKeyword = RT.keyword(null, "players");
        BaseScoreKeyword = RT.keyword(null, "base-score");
        CountVar = RT.var("clojure.core", "count");
        MultiplyVar = RT.var("clojure.core", "*");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        PlusVar = RT.var("clojure.core", "+");
        GetInVar = RT.var("clojure.core", "get-in");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public CampFinishOrderRule()
    {
    }

    /// <summary>
    /// The winning camp's finish orders (0 for the first out) are added up, one not reported
    /// counting as the player count, and :opts gives the win point for that sum, e.g.
    /// {1 3, 2 2, 3 1, 4 1}. The
    /// winners get win point times the base score (1 when the summary has none), the losers the
    /// same taken away.
    /// </summary>
    public override object invoke(object rule, object scores, object detail, object pos) {
        object opts = RT.get(rule, OptsKeyword);
        object players = RT.get(detail, PlayersKeyword);
        object baseScore = RT.get(detail, BaseScoreKeyword) ?? (object)1L;
        object playerCount = ((IFn)CountVar.getRawRoot()).invoke(players);
        object key = 0L;
        foreach (object player in (System.Collections.IEnumerable)RT.seq(players) ?? new object[0]) {
            if (RT.get(player, RoundRoleKeyword) == WinnerKeyword)
                key = ((IFn)PlusVar.getRawRoot()).invoke(key, RT.get(player, FinishOrderKeyword) ?? playerCount);
        }
        object winPoint = ((IFn)GetInVar.getRawRoot()).invoke(opts, RT.vector(key), 0L);
        object sign = ((IFn)GetInVar.getRawRoot()).invoke(players, RT.vector(pos, RoundRoleKeyword)) == WinnerKeyword ? 1L : -1L;
        return ((IFn)MultiplyVar.getRawRoot()).invoke(sign, winPoint, baseScore);
    }

    /// <summary>
    /// Only the four-argument call is accepted, the same count the dispatch function takes.
    /// </summary>
    public override bool HasArity(int arity){
        if ((arity != 4)) {
            return false;
        }
        return true;
    }
}
