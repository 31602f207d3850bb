/// <summary>
/// Handles :invalid-op/invalid-queue for update-game by storing the whole delta under the game's
/// :in-game key, replacing whatever value was there.
/// </summary>
public class InvalidQueueMethod : clojure.lang.AFunction {
    internal static clojure.lang.Keyword InGameKeyword;
    internal static clojure.lang.Var AssocVar;
    static InvalidQueueMethod() {
        InGameKeyword = clojure.lang.Keyword.intern((string)null, "in-game");
        AssocVar = clojure.lang.RT.@var("clojure.core", "assoc");
    }
    public InvalidQueueMethod() {
    }
    /// <summary>
    /// assoc keeps the key even when the delta is nil, so :in-game is then present with a nil
    /// value. The _type argument is ignored.
    /// </summary>
    public override object invoke(object game, object _type, object delta) {
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(game, (object)InGameKeyword, delta);
    }
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
namespace nornerio.card_game {
    public static class core_expr_32 {
        public static void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.@var("nornerio.card-game.core", "update-game").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern("invalid-op", "invalid-queue"), (clojure.lang.IFn)new InvalidQueueMethod());
        }
    }
}
