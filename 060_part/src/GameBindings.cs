using Magic;
using clojure.lang;

/// <summary>
/// One-argument function holding the setup, advance, winner and rand-nth vars for both play modes.
/// </summary>
public class GameBindings: AFunction {
internal static Var SetupVar = RT.var("norsavel.big-two", "setup");
internal static Var AdvancePlayerVar = RT.var("norsavel.big-two-integration", "advance-player");
internal static Var RandNthVar = RT.var("clojure.core", "rand-nth");
internal static Var WinnerVar = RT.var("norsavel.big-two.state", "-winner");
internal static Var AdvanceRobotVar = RT.var("norsavel.big-two-integration", "advance-robot");

public override bool HasArity(int arity) {
return arity == 1;
}
}
