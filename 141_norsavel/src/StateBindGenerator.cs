/// <summary>
/// Step of the state-cg chain that receives the constant false bound by FlaggedStateGenerator as
/// `moves`. It binds a constant empty map to RulesStateGenerator, copying every captured value
/// forward and adding `moves`.
/// </summary>
public class StateBindGenerator : clojure.lang.AFunction {
    internal static clojure.lang.Var BindVar;
    internal static clojure.lang.Var IsGeneratorVar;
    internal static clojure.lang.Var MakeStateVar;
    internal static clojure.lang.Var ReturnSpecVar;
    internal static clojure.lang.Var ReturnVar;
    /// <summary>
    /// FlaggedStateGenerator sets these five fields before bind calls invoke.
    /// </summary>
    internal object players;
    internal object Seat;
    internal object OnTable;
    internal object Hands;
    internal object Rounds;
    static StateBindGenerator() {
        BindVar = clojure.lang.RT.var("clojure.test.check.generators", "bind");
        IsGeneratorVar = clojure.lang.RT.var("clojure.test.check.generators", "generator?");
        MakeStateVar = clojure.lang.RT.var("norsavel.big-two.state", "->BTGameState");
        ReturnSpecVar = clojure.lang.RT.var("clojure.spec.gen.alpha", "return");
        ReturnVar = clojure.lang.RT.var("clojure.test.check.generators", "return");
    }
    public StateBindGenerator() {
    }
    public override object invoke(object moves) {
        clojure.lang.IFn bind = ((clojure.lang.IFn) BindVar.getRawRoot());
        // gen/return of an empty map means the final step always receives {} as the seventh
        // argument to ->BTGameState.
        object gen = ((clojure.lang.IFn) ReturnSpecVar.getRawRoot()).invoke(clojure.lang.PersistentArrayMap.EMPTY);
        RulesStateGenerator nextFn = new RulesStateGenerator();
        nextFn.players = this.players;
        nextFn.Seat = this.Seat;
        nextFn.OnTable = this.OnTable;
        nextFn.Hands = this.Hands;
        nextFn.Rounds = this.Rounds;
        // Moves holds the false passed in from the previous step.
        nextFn.Moves = moves;
        return bind.invoke(gen, nextFn);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
