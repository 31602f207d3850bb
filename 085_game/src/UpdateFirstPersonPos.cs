/*
 * Computes the next first-person position of a running replay. It advances the current position by
 * one and wraps it by the number of replay users, so repeated calls cycle through every user in
 * turn. game_replay_expr_8 binds an instance to update-first-person-pos.
 */
using clojure.lang;

public class UpdateFirstPersonPos : AFunction
{
    internal static Var ModVar = RT.var("clojure.core", "mod");
    internal static Var FirstPersonPosVar = RT.var("nornerio.integrated-client.design.game.game-replay", "first-person-pos");
    internal static Var IncVar = RT.var("clojure.core", "inc");
    internal static Var ReplayUsersVar = RT.var("nornerio.integrated-client.design.game.game-replay", "replay-users");
    internal static Var CountVar = RT.var("clojure.core", "count");

    public override object invoke(object running_replay)
    {
        object users = ((IFn)ReplayUsersVar.getRawRoot()).invoke(running_replay);
        object pos = ((IFn)FirstPersonPosVar.getRawRoot()).invoke(running_replay, users);
        // Example: with three users and position 2, inc gives 3 and mod 3 gives 0, so the view
        // returns to the first user. With zero users the mod divides by zero and throws.
        return ((IFn)ModVar.getRawRoot()).invoke(((IFn)IncVar.getRawRoot()).invoke(pos), RT.count(users));
    }

    public override bool HasArity(int arity) { return arity == 1; }
}
