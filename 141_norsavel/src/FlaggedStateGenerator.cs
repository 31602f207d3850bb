/// <summary>
/// Step of the state-cg chain that receives the value drawn from move-cnt-cg as `rounds`. It binds
/// a constant false to StateBindGenerator. It copies the four captured values forward and adds
/// `rounds`, so false becomes the next value in the chain.
/// </summary>
public class FlaggedStateGenerator : clojure.lang.AFunction {
    internal static clojure.lang.Var BindVar;
    internal static clojure.lang.Var IsGeneratorVar;
    internal static clojure.lang.Var MakeStateVar;
    internal static clojure.lang.Var ReturnSpecVar;
    internal static clojure.lang.Var ReturnVar;
    /// <summary>
    /// MoveCountGenerator sets players, Seat, OnTable and Hands before bind calls invoke.
    /// </summary>
    internal object players;
    internal object Seat;
    internal object OnTable;
    internal object Hands;
    static FlaggedStateGenerator() {
        BindVar = clojure.lang.RT.var("clojure.test.check.generators", "bind");
        IsGeneratorVar = clojure.lang.RT.var("clojure.test.check.generators", "generator?");
        MakeStateVar = clojure.lang.RT.var("norsavel.big-two.state", "->BTGameState");
        ReturnSpecVar = clojure.lang.RT.var("clojure.spec.gen.alpha", "return");
        ReturnVar = clojure.lang.RT.var("clojure.test.check.generators", "return");
    }
    public FlaggedStateGenerator() {
    }
    public override object invoke(object rounds) {
        clojure.lang.IFn bind = ((clojure.lang.IFn) BindVar.getRawRoot());
        // return of false makes bind pass false to StateBindGenerator on every sample.
        object gen = ((clojure.lang.IFn) ReturnSpecVar.getRawRoot()).invoke(Magic.Constants.False);
        StateBindGenerator nextFn = new StateBindGenerator();
        nextFn.players = this.players;
        nextFn.Seat = this.Seat;
        nextFn.OnTable = this.OnTable;
        nextFn.Hands = this.Hands;
        // The move count travels on as Rounds and keeps that place until ->BTGameState.
        nextFn.Rounds = rounds;
        return bind.invoke(gen, nextFn);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
