/// <summary>
/// Step of the state-cg chain that receives the value drawn from on-table-cg as `seat`. It draws
/// from next-pos-cg for the captured players and binds that to OnTurnBindGenerator, which keeps
/// both the players and this value.
/// </summary>
public class NextPosBindGenerator : clojure.lang.AFunction {
    internal static clojure.lang.Var BindVar;
    internal static clojure.lang.Var OnTurnGenVar;
    internal static clojure.lang.Var IsGeneratorVar;
    internal static clojure.lang.Var MoveCountGenVar;
    internal static clojure.lang.Var MakeStateVar;
    internal static clojure.lang.Var NextPosGenVar;
    internal static clojure.lang.Var ReturnSpecVar;
    internal static clojure.lang.Var ReturnVar;
    /// <summary>
    /// OnTableBindGenerator sets this. It is used both to build the next-pos-cg generator and to
    /// carry the players forward.
    /// </summary>
    internal object players;
    static NextPosBindGenerator() {
        BindVar = clojure.lang.RT.var("clojure.test.check.generators", "bind");
        OnTurnGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "on-turn-cg");
        IsGeneratorVar = clojure.lang.RT.var("clojure.test.check.generators", "generator?");
        MoveCountGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "move-cnt-cg");
        MakeStateVar = clojure.lang.RT.var("norsavel.big-two.state", "->BTGameState");
        NextPosGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "next-pos-cg");
        ReturnSpecVar = clojure.lang.RT.var("clojure.spec.gen.alpha", "return");
        ReturnVar = clojure.lang.RT.var("clojure.test.check.generators", "return");
    }
    public NextPosBindGenerator() {
    }
    public override object invoke(object seat) {
        clojure.lang.IFn bind = ((clojure.lang.IFn) BindVar.getRawRoot());
        // next-pos-cg is called with the players to obtain a generator. Its drawn value arrives in
        // OnTurnBindGenerator as `hands`.
        object gen = ((clojure.lang.IFn) NextPosGenVar.getRawRoot()).invoke(this.players);
        OnTurnBindGenerator nextFn = new OnTurnBindGenerator();
        // Seat here holds the value drawn from on-table-cg.
        nextFn.Seat = seat;
        nextFn.players = this.players;
        return bind.invoke(gen, nextFn);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
