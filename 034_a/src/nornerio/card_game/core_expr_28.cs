/// <summary>
/// Handles the "advance-game" update for a card game: it turns the delta into a map, reads its
/// operation and countdown, converts the operation with op-&gt;game-operation, applies it to the
/// game with update-game-operation, and then passes that game and the countdown to
/// update-countdown. The static constructor looks up the keywords and vars once, and each call
/// reads the current root of each var. eval registers an instance as the update-game multimethod's
/// method for the :op-id/advance-game dispatch value.
/// </summary>
public class AdvanceGameMethod : clojure.lang.AFunction {
    internal static clojure.lang.Keyword OperationKeyword;
    internal static clojure.lang.Keyword CountdownKeyword;
    internal static clojure.lang.Var OpToGameOperationVar;
    internal static clojure.lang.Var UpdateCountdownVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var UpdateGameOperationVar;
    static AdvanceGameMethod() {
        OperationKeyword = clojure.lang.Keyword.intern((string)null, "operation");
        CountdownKeyword = clojure.lang.Keyword.intern((string)null, "countdown");
        OpToGameOperationVar = clojure.lang.RT.@var("nornerio.card-game.core", "op->game-operation");
        UpdateCountdownVar = clojure.lang.RT.@var("nornerio.card-game.core", "update-countdown");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        SeqPredicateVar = clojure.lang.RT.@var("clojure.core", "seq?");
        UpdateGameOperationVar = clojure.lang.RT.@var("nornerio.card-game.core", "update-game-operation");
    }
    public AdvanceGameMethod() {
    }
    public override object invoke(object game, object _type, object delta) {
        object source = delta;
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(source);
        // A seq delta, such as (:operation x :countdown 3), becomes a hash map of its alternating
        // keys and values; any other delta is used as it is. Clojure truthiness applies, so only
        // nil and false count as not a seq.
        object deltaMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)source)) : source;
        object operation = clojure.lang.RT.@get(deltaMap, (object)OperationKeyword);
        object countdown = clojure.lang.RT.@get(deltaMap, (object)CountdownKeyword);
        // The operation is applied first, and the countdown is then set on the game that results
        // from it.
        return ((clojure.lang.IFn)UpdateCountdownVar.getRawRoot()).invoke((object)((clojure.lang.IFn)UpdateGameOperationVar.getRawRoot()).invoke(game, (object)((clojure.lang.IFn)OpToGameOperationVar.getRawRoot()).invoke(operation)), countdown);
    }
    /// <summary>
    /// Only calls with exactly three arguments (game, type, delta) are reported as supported.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
namespace nornerio.card_game {
    public static class core_expr_28 {
        /// <summary>
        /// Adds the method to the update-game multimethod under the :op-id/advance-game dispatch
        /// value.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.@var("nornerio.card-game.core", "update-game").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern("op-id", "advance-game"), (clojure.lang.IFn)new AdvanceGameMethod());
        }
    }
}
