/// <summary>
/// Two-argument reducer closing over cards. Its vars show it filters candidates with sub-map?,
/// conj-ing results and stopping early through reduced.
/// </summary>
public class MatchCardsReducer : clojure.lang.AFunction {
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var SubMapVar;
    internal static clojure.lang.Var ReducedVar;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var NotEqualsVar;
    internal object cards;
    static MatchCardsReducer()
    {
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        SubMapVar = clojure.lang.RT.var("nornerio.gd.core", "sub-map?");
        ReducedVar = clojure.lang.RT.var("clojure.core", "reduced");
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        NotEqualsVar = clojure.lang.RT.var("clojure.core", "not=");
    }
    public MatchCardsReducer()
    {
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
