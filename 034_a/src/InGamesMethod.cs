/*
 * Replaces the game's :in-game entry with the delta as given, ignoring the middle dispatch type;
 * core_expr_26 registers it on update-game under :op-id/in-games.
 */
using clojure.lang;
using Var = clojure.lang.Var;
using Namespace = clojure.lang.Namespace;
using Magic;

public class InGamesMethod : AFunction
{
    internal static readonly Keyword InGameKey = Keyword.intern(null, "in-game");
    internal static readonly Var AssocVar = RT.var("clojure.core", "assoc");

    public override bool HasArity(int arity) => arity == 3;
    public override object invoke(object game, object _type, object delta) => ((IFn)AssocVar.getRawRoot()).invoke(game, InGameKey, delta);
}
