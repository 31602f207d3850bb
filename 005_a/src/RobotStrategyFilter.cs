/// <summary>
/// Two-argument fn that applies the rules' robot strategy to matches. When :universal-card is
/// listed under [:robot-strategy :ignore], it returns matches-without-universal-card applied to
/// rules and matches; otherwise it returns matches unchanged.
/// </summary>
public class RobotStrategyFilter : clojure.lang.AFunction {
    internal static clojure.lang.Keyword UniversalCardKey;
    internal static clojure.lang.Keyword IgnoreKey;
    internal static clojure.lang.Keyword RobotStrategyKey;
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var GetInVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var MatchesWithoutUniversalVar;
    static RobotStrategyFilter()
    {
        UniversalCardKey = clojure.lang.Keyword.intern((string)null, "universal-card");
        IgnoreKey = clojure.lang.Keyword.intern((string)null, "ignore");
        RobotStrategyKey = clojure.lang.Keyword.intern((string)null, "robot-strategy");
        SetVar = clojure.lang.RT.var("clojure.core", "set");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        MatchesWithoutUniversalVar = clojure.lang.RT.var("nornerio.gd.robot", "matches-without-universal-card");
    }
    public RobotStrategyFilter()
    {
    }

    /// <summary>
    /// Leaves out the matches that need a wild card when the strategy says to ignore them.
    /// </summary>
    public override object invoke(object rules, object matches)
    {
        // A missing or nil ignore list gives an empty set, so matches then pass through untouched.
        // Example: {:robot-strategy {:ignore [:universal-card]}} gives #{:universal-card}.
        object ignore = ((clojure.lang.IFn)SetVar.getRawRoot()).invoke(((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(rules, clojure.lang.RT.vector(RobotStrategyKey, IgnoreKey)));
        // A set called with a key returns that key or nil, and booleanCast turns that result into
        // the bool for the choice.
        return clojure.lang.RT.booleanCast(((clojure.lang.IFn)ignore).invoke(UniversalCardKey))
            ? ((clojure.lang.IFn)MatchesWithoutUniversalVar.getRawRoot()).invoke(rules, matches)
            : matches;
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
