/// <summary>
/// Step of the state-cg chain that receives the players drawn by CombisGenerator. It calls
/// on-table-cg with the last element of the captured combis value and the player count. It then
/// binds that generator to NextPosBindGenerator, which carries the players onward.
/// </summary>
public class OnTableBindGenerator : clojure.lang.AFunction {
    internal static clojure.lang.Var LastVar;
    internal static clojure.lang.Var BindVar;
    internal static clojure.lang.Var OnTurnGenVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var IsGeneratorVar;
    internal static clojure.lang.Var MoveCountGenVar;
    internal static clojure.lang.Var MakeStateVar;
    internal static clojure.lang.Var NextPosGenVar;
    internal static clojure.lang.Var ReturnSpecVar;
    internal static clojure.lang.Var OnTableGenVar;
    internal static clojure.lang.Var ReturnVar;
    /// <summary>
    /// Holds the whole value drawn from combis-cg, set by CombisGenerator. Only its last element is
    /// read here.
    /// </summary>
    internal object combis;
    static OnTableBindGenerator() {
        LastVar = clojure.lang.RT.var("clojure.core", "last");
        BindVar = clojure.lang.RT.var("clojure.test.check.generators", "bind");
        OnTurnGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "on-turn-cg");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        IsGeneratorVar = clojure.lang.RT.var("clojure.test.check.generators", "generator?");
        MoveCountGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "move-cnt-cg");
        MakeStateVar = clojure.lang.RT.var("norsavel.big-two.state", "->BTGameState");
        NextPosGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "next-pos-cg");
        ReturnSpecVar = clojure.lang.RT.var("clojure.spec.gen.alpha", "return");
        OnTableGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "on-table-cg");
        ReturnVar = clojure.lang.RT.var("clojure.test.check.generators", "return");
    }
    public OnTableBindGenerator() {
    }
    public override object invoke(object players) {
        clojure.lang.IFn bind = ((clojure.lang.IFn) BindVar.getRawRoot());
        // RT.count gives the number of players, for example 4 for a four-element vector and 0 for
        // nil. With combis [a b c], on-table-cg receives c and that count.
        object gen = ((clojure.lang.IFn) OnTableGenVar.getRawRoot()).invoke(((clojure.lang.IFn) LastVar.getRawRoot()).invoke(this.combis), clojure.lang.RT.count(players));
        NextPosBindGenerator nextFn = new NextPosBindGenerator();
        // Only the players are handed forward, because combis is not needed after this step.
        nextFn.players = players;
        return bind.invoke(gen, nextFn);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
