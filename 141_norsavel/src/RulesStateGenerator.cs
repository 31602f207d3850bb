/// <summary>
/// Last step of the state-cg chain. It receives the empty map bound by StateBindGenerator and
/// builds the game state from every captured value.
/// </summary>
public class RulesStateGenerator : clojure.lang.AFunction {
    internal static clojure.lang.Var IsGeneratorVar;
    internal static clojure.lang.Var MakeStateVar;
    internal static clojure.lang.Var ReturnVar;
    internal object players;
    internal object Seat;
    internal object OnTable;
    internal object Hands;
    internal object Rounds;
    /// <summary>
    /// StateBindGenerator sets all six fields before bind calls invoke, and Moves holds false.
    /// </summary>
    internal object Moves;
    static RulesStateGenerator() {
        IsGeneratorVar = clojure.lang.RT.var("clojure.test.check.generators", "generator?");
        MakeStateVar = clojure.lang.RT.var("norsavel.big-two.state", "->BTGameState");
        ReturnVar = clojure.lang.RT.var("clojure.test.check.generators", "return");
    }
    public RulesStateGenerator() {
    }
    public override object invoke(object rules) {
        // The arguments go in this order: players; the on-table-cg, next-pos-cg and on-turn-cg
        // draws; the move count; false; and the empty map. For example, a drawn move count of 12
        // lands in the fifth place.
        object state = ((clojure.lang.IFn) MakeStateVar.getRawRoot()).invoke(this.players, this.Seat, this.OnTable, this.Hands, this.Rounds, this.Moves, rules);
        object isGenerator = ((clojure.lang.IFn) IsGeneratorVar.getRawRoot()).invoke(state);
        // The constructed state does not satisfy generator?, so it is wrapped with return and bind
        // receives a generator.
        return (isGenerator is bool ? (bool) isGenerator : (isGenerator is object)) ? state : ((clojure.lang.IFn) ReturnVar.getRawRoot()).invoke(state);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
