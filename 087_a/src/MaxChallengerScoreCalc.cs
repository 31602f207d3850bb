/// <summary>
/// Computes 200 + 80 × (4 × digMultiplier − 1) through the clojure.core arithmetic vars; the var
/// max-challenger-score is bound to an instance.
/// </summary>
public class MaxChallengerScoreCalc : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Var AddVar;
    internal static global::clojure.lang.Var DecVar;
    internal static global::clojure.lang.Var MultiplyVar;
    static MaxChallengerScoreCalc()
    {
        AddVar = global::clojure.lang.RT.var("clojure.core", "+");
        DecVar = global::clojure.lang.RT.var("clojure.core", "dec");
        MultiplyVar = global::clojure.lang.RT.var("clojure.core", "*");
    }
    public MaxChallengerScoreCalc()
    {
    }
    public override object invoke(object digMultiplier)
    {
        // Example: digMultiplier 1 gives scaled 4, dec gives 3, 80 × 3 = 240 and the result is
        // 440. digMultiplier 2 gives 8, 7, 560 and 760, so each step of 1 adds 320.
        object scaled = ((global::clojure.lang.IFn)global::MaxChallengerScoreCalc.MultiplyVar.getRawRoot()).invoke(4L, digMultiplier);
        object extra = ((global::clojure.lang.IFn)global::MaxChallengerScoreCalc.MultiplyVar.getRawRoot()).invoke(80L, ((global::clojure.lang.IFn)global::MaxChallengerScoreCalc.DecVar.getRawRoot()).invoke(scaled));
        return ((global::clojure.lang.IFn)global::MaxChallengerScoreCalc.AddVar.getRawRoot()).invoke(200L, extra);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
