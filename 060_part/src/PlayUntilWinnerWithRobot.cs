/*
 * Runs a game set up from a config to its end, advancing only through advance-robot, and returns
 * the first winner value that counts as true.
 */
using Magic;
using clojure.lang;

public class PlayUntilWinnerWithRobot: AFunction {
internal static Var SetupVar = RT.var("norsavel.big-two", "setup");
internal static Var WinnerVar = RT.var("norsavel.big-two.state", "-winner");
internal static Var AdvanceRobotVar = RT.var("norsavel.big-two-integration", "advance-robot");

public override object invoke(object config) {
object state = ((IFn)SetupVar.getRawRoot()).invoke(config);
while (true) {
object winner = ((IFn)WinnerVar.getRawRoot()).invoke(state);
if ((winner is bool)? ((bool)winner) : winner != null) {
return winner;
}
// If the winner lookup never yields a true value, this loop never ends.
state = ((IFn)AdvanceRobotVar.getRawRoot()).invoke(state);
}
}
public override bool HasArity(int arity) {
return arity == 1;
}
}
