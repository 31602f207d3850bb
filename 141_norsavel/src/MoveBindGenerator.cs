/// <summary>
/// Builds a generator of {:state :pos} maps. It takes the state's :next-pos value as the position
/// and binds it to MovePosMapGenerator, which pairs it with the state. It follows the same shape as
/// MoveGenerator but has no cards step.
/// </summary>
public class MoveBindGenerator : clojure.lang.AFunction {
    internal static clojure.lang.Keyword NextPosKeyword;
    internal static clojure.lang.Keyword PosKeyword;
    internal static clojure.lang.Keyword StateKeyword;
    internal static clojure.lang.Var BindVar;
    internal static clojure.lang.Var IsGeneratorVar;
    internal static clojure.lang.Var ReturnSpecVar;
    internal static clojure.lang.Var ReturnVar;
    internal static clojure.lang.Var GenerateVar;
    internal static clojure.lang.Var StateGenVar;
    static MoveBindGenerator() {
        NextPosKeyword = clojure.lang.Keyword.intern(null, "next-pos");
        PosKeyword = clojure.lang.Keyword.intern(null, "pos");
        StateKeyword = clojure.lang.Keyword.intern(null, "state");
        BindVar = clojure.lang.RT.var("clojure.test.check.generators", "bind");
        IsGeneratorVar = clojure.lang.RT.var("clojure.test.check.generators", "generator?");
        ReturnSpecVar = clojure.lang.RT.var("clojure.spec.gen.alpha", "return");
        ReturnVar = clojure.lang.RT.var("clojure.test.check.generators", "return");
        GenerateVar = clojure.lang.RT.var("clojure.spec.gen.alpha", "generate");
        StateGenVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "state-cg");
    }
    public MoveBindGenerator() {
    }
    public override object invoke() {
        // With no argument, one concrete state is drawn through gen/generate on state-cg and then
        // the one-argument form runs. The returned generator keeps that single state for all its
        // samples.
        return ((clojure.lang.IFn) this).invoke(((clojure.lang.IFn) GenerateVar.getRawRoot()).invoke(StateGenVar.getRawRoot()));
    }
    public override object invoke(object state) {
        clojure.lang.IFn bind = ((clojure.lang.IFn) BindVar.getRawRoot());
        // The keyword looks up :next-pos in the state. If the key is absent, nil is returned and
        // becomes the position.
        object gen = ((clojure.lang.IFn) ReturnSpecVar.getRawRoot()).invoke(((clojure.lang.IFn) NextPosKeyword).invoke(state));
        MovePosMapGenerator nextFn = new MovePosMapGenerator();
        // The state is carried by field because bind only passes the drawn position to the next
        // step.
        nextFn.state = state;
        return bind.invoke(gen, nextFn);
    }
    /// <summary>
    /// Zero and one arguments are accepted, matching the two invoke overloads.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 0 && arity != 1) {
            return false;
        }
        return true;
    }
}
