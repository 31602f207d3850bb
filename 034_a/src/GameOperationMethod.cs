/*
 * Forwards a three-argument call to update-game-operation with just the game and delta, leaving
 * the middle dispatch type argument unused.
 */
using clojure.lang;
using Var = clojure.lang.Var;
using Namespace = clojure.lang.Namespace;
using Magic;

public class GameOperationMethod : AFunction
{
    internal static readonly Var UpdateGameOperationVar = RT.var("nornerio.card-game.core", "update-game-operation");

    public override bool HasArity(int arity) => arity == 3;
    public override object invoke(object game, object _type, object delta) => ((IFn)UpdateGameOperationVar.getRawRoot()).invoke(game, delta);
}
