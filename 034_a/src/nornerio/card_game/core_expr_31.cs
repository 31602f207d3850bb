/// <summary>
/// Handles :op-id/game-money-changes for update-game by reducing update-game-money-change over the
/// delta, starting from the game. Each change sees the game left by the one before it.
/// </summary>
public class GameMoneyChangesMethod : clojure.lang.AFunction {
    internal static clojure.lang.Var ReduceVar;
    internal static clojure.lang.Var UpdateGameMoneyChangeVar;
    static GameMoneyChangesMethod() {
        ReduceVar = clojure.lang.RT.@var("clojure.core", "reduce");
        UpdateGameMoneyChangeVar = clojure.lang.RT.@var("nornerio.card-game.core", "update-game-money-change");
    }
    public GameMoneyChangesMethod() {
    }
    /// <summary>
    /// There is no conversion step: each element of the delta reaches update-game-money-change as
    /// it is, and a map delta supplies its entries.
    /// </summary>
    public override object invoke(object game, object _type, object delta) {
        return ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(UpdateGameMoneyChangeVar.getRawRoot(), game, delta);
    }
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
namespace nornerio.card_game {
    public static class core_expr_31 {
        public static void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.@var("nornerio.card-game.core", "update-game").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern("op-id", "game-money-changes"), (clojure.lang.IFn)new GameMoneyChangesMethod());
        }
    }
}
