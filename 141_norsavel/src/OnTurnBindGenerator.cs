/// <summary>
/// Step of the state-cg chain that receives the value drawn from next-pos-cg as `hands`. It calls
/// on-turn-cg with the captured Seat value and that value, then binds the result to
/// MoveCountGenerator.
/// </summary>
public class OnTurnBindGenerator : clojure.lang.AFunction {
    internal static clojure.lang.Var BindVar;
    internal static clojure.lang.Var OnTurnGenVar;
    internal static clojure.lang.Var IsGeneratorVar;
    internal static clojure.lang.Var MoveCountGenVar;
    internal static clojure.lang.Var MakeStateVar;
    internal static clojure.lang.Var ReturnSpecVar;
    internal static clojure.lang.Var ReturnVar;
    /// <summary>
    /// Seat holds the on-table-cg value and players holds the drawn players. NextPosBindGenerator
    /// sets both.
    /// </summary>
    internal object Seat;
    internal object players;
    static OnTurnBindGenerator() {
        BindVar = clojure.lang.RT.var("clojure.test.check.generators", "bind");
        OnTurnGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "on-turn-cg");
        IsGeneratorVar = clojure.lang.RT.var("clojure.test.check.generators", "generator?");
        MoveCountGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "move-cnt-cg");
        MakeStateVar = clojure.lang.RT.var("norsavel.big-two.state", "->BTGameState");
        ReturnSpecVar = clojure.lang.RT.var("clojure.spec.gen.alpha", "return");
        ReturnVar = clojure.lang.RT.var("clojure.test.check.generators", "return");
    }
    public OnTurnBindGenerator() {
    }
    public override object invoke(object hands) {
        clojure.lang.IFn bind = ((clojure.lang.IFn) BindVar.getRawRoot());
        // on-turn-cg receives the on-table value first and the next-pos value second. Its drawn
        // value arrives in MoveCountGenerator as `onTable`.
        object gen = ((clojure.lang.IFn) OnTurnGenVar.getRawRoot()).invoke(this.Seat, hands);
        MoveCountGenerator nextFn = new MoveCountGenerator();
        nextFn.players = this.players;
        nextFn.Seat = this.Seat;
        // The next-pos value is stored as Hands and keeps that place until ->BTGameState.
        nextFn.Hands = hands;
        return bind.invoke(gen, nextFn);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
