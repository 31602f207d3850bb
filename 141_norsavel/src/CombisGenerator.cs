/// <summary>
/// First step of state-cg, which bind calls with each value drawn from combis-cg. It draws players
/// from all but the last element of that value, then hands the whole value to OnTableBindGenerator,
/// which reads the last element. After that comes a chain of bind steps. Each class captures the
/// values drawn so far in fields, creates the next function, sets its fields, and passes it to
/// bind. The chain ends in RulesStateGenerator calling -&gt;BTGameState.
/// </summary>
public class CombisGenerator : clojure.lang.AFunction {
    internal static clojure.lang.Var LastVar;
    internal static clojure.lang.Var BindVar;
    internal static clojure.lang.Var OnTurnGenVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var IsGeneratorVar;
    internal static clojure.lang.Var MoveCountGenVar;
    internal static clojure.lang.Var PlayersGenVar;
    internal static clojure.lang.Var MakeStateVar;
    internal static clojure.lang.Var NextPosGenVar;
    internal static clojure.lang.Var ButlastVar;
    internal static clojure.lang.Var ReturnSpecVar;
    internal static clojure.lang.Var OnTableGenVar;
    internal static clojure.lang.Var ReturnVar;
    static CombisGenerator() {
        LastVar = clojure.lang.RT.var("clojure.core", "last");
        BindVar = clojure.lang.RT.var("clojure.test.check.generators", "bind");
        OnTurnGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "on-turn-cg");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        IsGeneratorVar = clojure.lang.RT.var("clojure.test.check.generators", "generator?");
        MoveCountGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "move-cnt-cg");
        PlayersGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "players-cg");
        MakeStateVar = clojure.lang.RT.var("norsavel.big-two.state", "->BTGameState");
        NextPosGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "next-pos-cg");
        ButlastVar = clojure.lang.RT.var("clojure.core", "butlast");
        ReturnSpecVar = clojure.lang.RT.var("clojure.spec.gen.alpha", "return");
        OnTableGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "on-table-cg");
        ReturnVar = clojure.lang.RT.var("clojure.test.check.generators", "return");
    }
    public CombisGenerator() {
    }
    public override object invoke(object combis) {
        // The bind function is read from its Var on every call, so a later rebinding of the Var's
        // root takes effect.
        clojure.lang.IFn bind = ((clojure.lang.IFn) BindVar.getRawRoot());
        // butlast drops the final element, which OnTableBindGenerator reads with last. For combis [a
        // b c], players-cg sees (a b) and on-table-cg sees c. With a single element, butlast gives
        // nil.
        object gen = ((clojure.lang.IFn) PlayersGenVar.getRawRoot()).invoke(((clojure.lang.IFn) ButlastVar.getRawRoot()).invoke(combis));
        OnTableBindGenerator nextFn = new OnTableBindGenerator();
        // The full sequence is kept, not just its last element, so the next step can apply last
        // itself.
        nextFn.combis = combis;
        return bind.invoke(gen, nextFn);
    }
    /// <summary>
    /// Only the one-argument form is supported, matching the single value that bind passes.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
