/// <summary>
/// Second step of move-cg. It takes the position that bind supplies and calls cards-played-cg with
/// the captured state and that position. It then binds the resulting generator to a
/// CardsPlayedMapGenerator that carries both values, so each sample ends as a {:state :pos :cards}
/// map. MoveGenerator creates this object and sets `state` before bind calls invoke.
/// </summary>
public class CardsPlayedBindGenerator : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PosKeyword;
    internal static clojure.lang.Keyword StateKeyword;
    internal static clojure.lang.Keyword CardsKeyword;
    internal static clojure.lang.Var BindVar;
    internal static clojure.lang.Var IsGeneratorVar;
    internal static clojure.lang.Var ReturnVar;
    internal static clojure.lang.Var CardsPlayedGenVar;
    /// <summary>
    /// MoveGenerator sets this right after construction. invoke reads it, so it must be set before
    /// bind runs this function.
    /// </summary>
    internal object state;
    static CardsPlayedBindGenerator() {
        PosKeyword = clojure.lang.Keyword.intern(null, "pos");
        StateKeyword = clojure.lang.Keyword.intern(null, "state");
        CardsKeyword = clojure.lang.Keyword.intern(null, "cards");
        BindVar = clojure.lang.RT.var("clojure.test.check.generators", "bind");
        IsGeneratorVar = clojure.lang.RT.var("clojure.test.check.generators", "generator?");
        ReturnVar = clojure.lang.RT.var("clojure.test.check.generators", "return");
        CardsPlayedGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "cards-played-cg");
    }
    public CardsPlayedBindGenerator() {
    }
    public override object invoke(object pos) {
        clojure.lang.IFn bind = ((clojure.lang.IFn) BindVar.getRawRoot());
        object gen = ((clojure.lang.IFn) CardsPlayedGenVar.getRawRoot()).invoke(this.state, pos);
        CardsPlayedMapGenerator nextFn = new CardsPlayedMapGenerator();
        nextFn.state = this.state;
        nextFn.pos = pos;
        // The position is stored on the next step alongside the state, because the final map needs
        // both and bind only hands over the drawn cards.
        return bind.invoke(gen, nextFn);
    }
    /// <summary>
    /// Only the one-argument form exists, because bind passes the single drawn value.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
