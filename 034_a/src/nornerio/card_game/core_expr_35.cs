/// <summary>
/// Handles :invalid-op/game-ops for update-game by putting the delta under :invalid-game-ops,
/// replacing any earlier value. Unlike the :op-id/game-ops method, it does not apply the ops to the
/// game.
/// </summary>
public class InvalidGameOpsMethod : clojure.lang.AFunction {
    internal static clojure.lang.Keyword InvalidGameOpsKeyword;
    internal static clojure.lang.Var AssocVar;
    static InvalidGameOpsMethod() {
        InvalidGameOpsKeyword = clojure.lang.Keyword.intern((string)null, "invalid-game-ops");
        AssocVar = clojure.lang.RT.@var("clojure.core", "assoc");
    }
    public InvalidGameOpsMethod() {
    }
    /// <summary>
    /// Every other key of the game is left as it was. A nil delta still leaves :invalid-game-ops
    /// present with nil.
    /// </summary>
    public override object invoke(object game, object _type, object delta) {
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(game, (object)InvalidGameOpsKeyword, delta);
    }
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
namespace nornerio.card_game {
    public static class core_expr_35 {
        public static void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.@var("nornerio.card-game.core", "update-game").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern("invalid-op", "game-ops"), (clojure.lang.IFn)new InvalidGameOpsMethod());
        }
    }
}
