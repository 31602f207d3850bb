/// <summary>
/// Handles :invalid-op/ready for update-game. The delta replaces the game's :invalid-ready value
/// outright, with no merging of old and new.
/// </summary>
public class InvalidReadyMethod : clojure.lang.AFunction {
    internal static clojure.lang.Keyword InvalidReadyKeyword;
    internal static clojure.lang.Var AssocVar;
    static InvalidReadyMethod() {
        InvalidReadyKeyword = clojure.lang.Keyword.intern((string)null, "invalid-ready");
        AssocVar = clojure.lang.RT.@var("clojure.core", "assoc");
    }
    public InvalidReadyMethod() {
    }
    /// <summary>
    /// For example, game {:invalid-ready x} with delta y returns {:invalid-ready y}, and the game's
    /// other keys are untouched.
    /// </summary>
    public override object invoke(object game, object _type, object delta) {
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(game, (object)InvalidReadyKeyword, delta);
    }
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
namespace nornerio.card_game {
    public static class core_expr_33 {
        /// <summary>
        /// Adds the method under :invalid-op/ready on the update-game MultiFn.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.@var("nornerio.card-game.core", "update-game").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern("invalid-op", "ready"), (clojure.lang.IFn)new InvalidReadyMethod());
        }
    }
}
