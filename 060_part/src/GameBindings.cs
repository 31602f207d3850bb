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

/// <summary>
/// Plays a game set up from `config` to its end, each move made at random by advance-player or
/// advance-robot; returns the winner.
/// </summary>
public override object invoke(object config) {
object state = ((IFn)SetupVar.getRawRoot()).invoke(config);
object steps = RT.vector(AdvancePlayerVar.getRawRoot(), AdvanceRobotVar.getRawRoot());
while (true) {
object winner = ((IFn)WinnerVar.getRawRoot()).invoke(state);
if ((winner is bool)? ((bool)winner) : winner != null) {
return winner;
}
state = ((IFn)((IFn)RandNthVar.getRawRoot()).invoke(steps)).invoke(state);
}
}
public override bool HasArity(int arity) {
return arity == 1;
}
}
