/// <summary>
/// Handler for invalid-op/game-latest: keeps the rejected snapshot under :invalid-game-latest
/// without merging it.
/// </summary>
public class InvalidGameLatestMethod : clojure.lang.AFunction {
    /// <summary>
    /// Interned with a null namespace, so the stored key is the plain :invalid-game-latest and not
    /// a qualified one.
    /// </summary>
    internal static clojure.lang.Keyword InvalidGameLatestKeyword;
    internal static clojure.lang.Var AssocVar;
    static InvalidGameLatestMethod() {
        InvalidGameLatestKeyword = clojure.lang.Keyword.intern((string)null, "invalid-game-latest");
        // Vars are looked up once here, but their roots are read on each call, so a rebound assoc
        // is still used.
        AssocVar = clojure.lang.RT.@var("clojure.core", "assoc");
    }
    public InvalidGameLatestMethod() {
    }
    public override object invoke(object game, object _type, object delta) {
        // Overwrites any previous :invalid-game-latest; ready, managed, offline and timeout stay
        // untouched.
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(game, (object)InvalidGameLatestKeyword, delta);
    }
    /// <summary>
    /// Only three arguments are accepted: the game, the dispatch value (which is ignored) and the
    /// rejected delta.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
namespace nornerio.card_game {
    public static class core_expr_34 {
        /// <summary>
        /// Registers the handler on update-game for the qualified dispatch value
        /// :invalid-op/game-latest.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.@var("nornerio.card-game.core", "update-game").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern("invalid-op", "game-latest"), (clojure.lang.IFn)new InvalidGameLatestMethod());
        }
    }
}
