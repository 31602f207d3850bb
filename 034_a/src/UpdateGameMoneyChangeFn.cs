/*
 * Appends the delta to the game's :game-money-change vector, starting from an empty vector when
 * the key is absent or nil, since fnil swaps a nil argument for the empty vector before conj. For
 * example, a game without the key ends with [delta].
 */
using clojure.lang;
using Var = clojure.lang.Var;
using Namespace = clojure.lang.Namespace;
using Magic;

public class UpdateGameMoneyChangeFn : AFunction
{
    internal static readonly Keyword GameMoneyChangeKey = Keyword.intern(null, "game-money-change");
    internal static readonly Var UpdateVar = RT.var("clojure.core", "update");
    internal static readonly Var FnilVar = RT.var("clojure.core", "fnil");
    internal static readonly Var ConjVar = RT.var("clojure.core", "conj");

    public override bool HasArity(int arity) => arity == 2;
    public override object invoke(object game, object delta) => ((IFn)UpdateVar.getRawRoot()).invoke(game, GameMoneyChangeKey, ((IFn)FnilVar.getRawRoot()).invoke(ConjVar.getRawRoot(), PersistentVector.EMPTY), delta);
}
