/// <summary>
/// Step of the state-cg chain that receives the value drawn from on-turn-cg as `onTable`. It binds
/// move-cnt-cg to FlaggedStateGenerator and passes players, Seat, Hands and the new value on to it.
/// </summary>
public class MoveCountGenerator : clojure.lang.AFunction {
    internal static clojure.lang.Var BindVar;
    internal static clojure.lang.Var IsGeneratorVar;
    internal static clojure.lang.Var MoveCountGenVar;
    internal static clojure.lang.Var MakeStateVar;
    internal static clojure.lang.Var ReturnSpecVar;
    internal static clojure.lang.Var ReturnVar;
    /// <summary>
    /// OnTurnBindGenerator sets these fields before this object is handed to bind.
    /// </summary>
    internal object players;
    internal object Seat;
    internal object Hands;
    static MoveCountGenerator() {
        BindVar = clojure.lang.RT.var("clojure.test.check.generators", "bind");
        IsGeneratorVar = clojure.lang.RT.var("clojure.test.check.generators", "generator?");
        MoveCountGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "move-cnt-cg");
        MakeStateVar = clojure.lang.RT.var("norsavel.big-two.state", "->BTGameState");
        ReturnSpecVar = clojure.lang.RT.var("clojure.spec.gen.alpha", "return");
        ReturnVar = clojure.lang.RT.var("clojure.test.check.generators", "return");
    }
    public MoveCountGenerator() {
    }
    public override object invoke(object onTable) {
        clojure.lang.IFn bind = ((clojure.lang.IFn) BindVar.getRawRoot());
        // The root of move-cnt-cg is itself a generator, gen/choose over 1 to 50, so it is used
        // directly rather than called with arguments.
        object gen = MoveCountGenVar.getRawRoot();
        FlaggedStateGenerator nextFn = new FlaggedStateGenerator();
        nextFn.players = this.players;
        nextFn.Seat = this.Seat;
        // The on-turn-cg value is stored as OnTable and keeps that place until ->BTGameState.
        nextFn.OnTable = onTable;
        nextFn.Hands = this.Hands;
        return bind.invoke(gen, nextFn);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
