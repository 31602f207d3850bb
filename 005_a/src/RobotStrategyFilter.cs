/// <summary>
/// Two-argument filter driven by the robot strategy's :ignore settings. When universal cards are to
/// be ignored, it relies on matches-without-universal-card.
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
    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}
