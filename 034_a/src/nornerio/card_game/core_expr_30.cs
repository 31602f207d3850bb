/// <summary>
/// Handles the :op-id/game-ops case of update-game. The delta is a collection of ops;
/// op-&gt;game-operation turns each into a game operation, and update-game-operation folds them
/// into the game in order.
/// </summary>
public class GameOpsMethod : clojure.lang.AFunction {
    internal static clojure.lang.Var OpToGameOperationVar;
    internal static clojure.lang.Var ReduceVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var UpdateGameOperationVar;
    static GameOpsMethod() {
        OpToGameOperationVar = clojure.lang.RT.@var("nornerio.card-game.core", "op->game-operation");
        ReduceVar = clojure.lang.RT.@var("clojure.core", "reduce");
        MapVar = clojure.lang.RT.@var("clojure.core", "map");
        UpdateGameOperationVar = clojure.lang.RT.@var("nornerio.card-game.core", "update-game-operation");
    }
    public GameOpsMethod() {
    }
    /// <summary>
    /// map is lazy, so each conversion happens as reduce reaches it. An empty or nil delta returns
    /// the game unchanged.
    /// </summary>
    public override object invoke(object game, object _type, object delta) {
        return ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(UpdateGameOperationVar.getRawRoot(), game, (object)((clojure.lang.IFn)MapVar.getRawRoot()).invoke(OpToGameOperationVar.getRawRoot(), delta));
    }
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
namespace nornerio.card_game {
    public static class core_expr_30 {
        /// <summary>
        /// Registers this method on the update-game MultiFn under :op-id/game-ops.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.@var("nornerio.card-game.core", "update-game").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern("op-id", "game-ops"), (clojure.lang.IFn)new GameOpsMethod());
        }
    }
}
