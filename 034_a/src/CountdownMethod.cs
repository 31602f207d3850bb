/*
 * Forwards a three-argument call (game, dispatch type, delta) to update-countdown with only the
 * game and delta, ignoring the type argument.
 */
using clojure.lang;
using Var = clojure.lang.Var;
using Namespace = clojure.lang.Namespace;
using Magic;

public class CountdownMethod : AFunction
{
    internal static readonly Var UpdateCountdownVar = RT.var("nornerio.card-game.core", "update-countdown");

    public override bool HasArity(int arity) => arity == 3;
    public override object invoke(object game, object _type, object delta) => ((IFn)UpdateCountdownVar.getRawRoot()).invoke(game, delta);
}
