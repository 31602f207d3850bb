/*
 * Forwards a three-argument call to update-ready with just the game and delta; the middle dispatch
 * type argument is unused.
 */
using clojure.lang;
using Var = clojure.lang.Var;
using Namespace = clojure.lang.Namespace;
using Magic;

public class ReadyMethod : AFunction
{
    internal static readonly Var UpdateReadyVar = RT.var("nornerio.card-game.core", "update-ready");

    public override bool HasArity(int arity) => arity == 3;
    public override object invoke(object game, object _type, object delta) => ((IFn)UpdateReadyVar.getRawRoot()).invoke(game, delta);
}
