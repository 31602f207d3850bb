/*
 * Hands the game and delta to reset-offline-timeout without changing either; the middle dispatch
 * type argument is ignored.
 */
using clojure.lang;
using Var = clojure.lang.Var;
using Namespace = clojure.lang.Namespace;
using Magic;

public class SseOpenMethod : AFunction
{
    internal static readonly Var ResetOfflineTimeoutVar = RT.var("nornerio.card-game.core", "reset-offline-timeout");

    public override bool HasArity(int arity) => arity == 3;
    public override object invoke(object game, object _type, object delta) => ((IFn)ResetOfflineTimeoutVar.getRawRoot()).invoke(game, delta);
}
