/// <summary>
/// Backs move-cg by producing a generator of {:state :pos :cards} maps. The position is the state's
/// :next-pos value, wrapped as a constant generator and bound to CardsPlayedBindGenerator. That
/// step draws cards through cards-played-cg and hands them to CardsPlayedMapGenerator, which builds
/// the map. The state travels through each step by field.
/// </summary>
public class MoveGenerator : clojure.lang.AFunction {
    internal static clojure.lang.Keyword NextPosKeyword;
    internal static clojure.lang.Keyword PosKeyword;
    internal static clojure.lang.Keyword StateKeyword;
    internal static clojure.lang.Keyword CardsKeyword;
    internal static clojure.lang.Var BindVar;
    internal static clojure.lang.Var IsGeneratorVar;
    internal static clojure.lang.Var ReturnSpecVar;
    internal static clojure.lang.Var ReturnVar;
    internal static clojure.lang.Var GenerateVar;
    internal static clojure.lang.Var CardsPlayedGenVar;
    internal static clojure.lang.Var StateGenVar;
    static MoveGenerator() {
        NextPosKeyword = clojure.lang.Keyword.intern(null, "next-pos");
        PosKeyword = clojure.lang.Keyword.intern(null, "pos");
        StateKeyword = clojure.lang.Keyword.intern(null, "state");
        CardsKeyword = clojure.lang.Keyword.intern(null, "cards");
        BindVar = clojure.lang.RT.var("clojure.test.check.generators", "bind");
        IsGeneratorVar = clojure.lang.RT.var("clojure.test.check.generators", "generator?");
        ReturnSpecVar = clojure.lang.RT.var("clojure.spec.gen.alpha", "return");
        ReturnVar = clojure.lang.RT.var("clojure.test.check.generators", "return");
        GenerateVar = clojure.lang.RT.var("clojure.spec.gen.alpha", "generate");
        CardsPlayedGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "cards-played-cg");
        StateGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "state-cg");
    }
    public MoveGenerator() {
    }
    public override object invoke() {
        // Without an argument, one state is drawn with gen/generate from state-cg at call time, so
        // every sample of the returned generator shares it. For example, two samples may differ in
        // :cards but not in :state.
        return ((clojure.lang.IFn) this).invoke(((clojure.lang.IFn) GenerateVar.getRawRoot()).invoke(StateGenVar.getRawRoot()));
    }
    public override object invoke(object state) {
        clojure.lang.IFn bind = ((clojure.lang.IFn) BindVar.getRawRoot());
        // A missing :next-pos yields nil, which is then passed on as the position.
        object gen = ((clojure.lang.IFn) ReturnSpecVar.getRawRoot()).invoke(((clojure.lang.IFn) NextPosKeyword).invoke(state));
        CardsPlayedBindGenerator nextFn = new CardsPlayedBindGenerator();
        // CardsPlayedBindGenerator needs the state both to call cards-played-cg and to build the
        // final map.
        nextFn.state = state;
        return bind.invoke(gen, nextFn);
    }
    /// <summary>
    /// Reports arities zero and one, matching the two invoke overloads.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 0 && arity != 1) {
            return false;
        }
        return true;
    }
}
