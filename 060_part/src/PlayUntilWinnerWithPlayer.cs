/*
 * Runs a game set up from a config to its end, advancing only through advance-player, and returns
 * the first winner value that counts as true.
 */
using Magic;
using clojure.lang;

public class PlayUntilWinnerWithPlayer: AFunction {
internal static Var SetupVar = RT.var("norsavel.big-two", "setup");
internal static Var AdvancePlayerVar = RT.var("norsavel.big-two-integration", "advance-player");
internal static Var WinnerVar = RT.var("norsavel.big-two.state", "-winner");

public override object invoke(object config) {
object state = ((IFn)SetupVar.getRawRoot()).invoke(config);
while (true) {
object winner = ((IFn)WinnerVar.getRawRoot()).invoke(state);
// Uses Clojure truthiness: false and null keep the loop going, and any other value ends it and is
// returned.
if ((winner is bool)? ((bool)winner) : winner != null) {
return winner;
}
state = ((IFn)AdvancePlayerVar.getRawRoot()).invoke(state);
}
}
public override bool HasArity(int arity) {
return arity == 1;
}
}
