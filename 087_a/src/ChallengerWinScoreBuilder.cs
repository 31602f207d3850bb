/// <summary>
/// Splits the range 0..maxScore into consecutive bands of width section. Each band is keyed by a
/// [lower upper] vector and mapped to a negative level that drops by one per band. The arithmetic
/// goes through clojure.core's *, &gt;, + and dec plus Numbers.min, so any Clojure numbers work as
/// inputs.
/// </summary>
public class ChallengerWinScoreBuilder : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Var IncVar;
    internal static global::clojure.lang.Var SubtractVar;
    internal static global::clojure.lang.Var GreaterVar;
    internal static global::clojure.lang.Var AssocVar;
    internal static global::clojure.lang.Var AddVar;
    internal static global::clojure.lang.Var DecVar;
    internal static global::clojure.lang.Var MultiplyVar;
    static ChallengerWinScoreBuilder()
    {
        IncVar = global::clojure.lang.RT.var("clojure.core", "inc");
        SubtractVar = global::clojure.lang.RT.var("clojure.core", "-");
        GreaterVar = global::clojure.lang.RT.var("clojure.core", ">");
        AssocVar = global::clojure.lang.RT.var("clojure.core", "assoc");
        AddVar = global::clojure.lang.RT.var("clojure.core", "+");
        DecVar = global::clojure.lang.RT.var("clojure.core", "dec");
        MultiplyVar = global::clojure.lang.RT.var("clojure.core", "*");
    }
    public ChallengerWinScoreBuilder()
    {
    }
    /// <summary>
    /// Example: maxScore 100 and section 30 give {[0 29] -1, [30 59] -2, [60 89] -3, [90 100] -4}.
    /// min clips the last band to maxScore, and at index 4 the lower bound 120 exceeds 100, so the
    /// loop stops.
    /// </summary>
    public override object invoke(object maxScore, object section)
    {
        object scores = global::clojure.lang.PersistentArrayMap.EMPTY;
        long index = 0L;
        while (true)
        {
            object lower = ((global::clojure.lang.IFn)global::ChallengerWinScoreBuilder.MultiplyVar.getRawRoot()).invoke(section, index);
            // A lower bound equal to maxScore still forms a band, because only a strictly greater
            // one ends the loop. A negative maxScore ends it at once with an empty map. For a
            // non-negative maxScore the loop ends only if section is positive.
            object exceeded = ((global::clojure.lang.IFn)global::ChallengerWinScoreBuilder.GreaterVar.getRawRoot()).invoke(lower, maxScore);
            if (global::clojure.lang.RT.booleanCast(exceeded))
            {
                break;
            }
            object upper = global::clojure.lang.Numbers.min(maxScore, (object)((global::clojure.lang.IFn)global::ChallengerWinScoreBuilder.AddVar.getRawRoot()).invoke(lower, ((global::clojure.lang.IFn)global::ChallengerWinScoreBuilder.DecVar.getRawRoot()).invoke(section)));
            object next = ((global::clojure.lang.IFn)global::ChallengerWinScoreBuilder.AssocVar.getRawRoot()).invoke(scores, (object)global::clojure.lang.RT.vector(lower, upper), (object)(-(index + 1L)));
            index++;
            scores = next;
        }
        return scores;
    }
    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}
