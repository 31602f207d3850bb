/*
 * Forwards a three-argument call to update-game-money-change, passing only the game and delta and
 * ignoring the middle dispatch type argument.
 */
using clojure.lang;
using Var = clojure.lang.Var;
using Namespace = clojure.lang.Namespace;
using Magic;

public class GameMoneyChangeMethod : AFunction
{
    internal static readonly Var UpdateGameMoneyChangeVar = RT.var("nornerio.card-game.core", "update-game-money-change");

    public override bool HasArity(int arity) => arity == 3;
    public override object invoke(object game, object _type, object delta) => ((IFn)UpdateGameMoneyChangeVar.getRawRoot()).invoke(game, delta);
}
