/// <summary>
/// Final step of MoveBindGenerator. It pairs the captured state with the position that bind
/// supplies and returns a generator of the {:state :pos} map.
/// </summary>
public class MovePosMapGenerator : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PosKeyword;
    internal static clojure.lang.Keyword StateKeyword;
    internal static clojure.lang.Var IsGeneratorVar;
    internal static clojure.lang.Var ReturnVar;
    /// <summary>
    /// MoveBindGenerator sets this before bind calls invoke.
    /// </summary>
    internal object state;
    static MovePosMapGenerator() {
        PosKeyword = clojure.lang.Keyword.intern(null, "pos");
        StateKeyword = clojure.lang.Keyword.intern(null, "state");
        IsGeneratorVar = clojure.lang.RT.var("clojure.test.check.generators", "generator?");
        ReturnVar = clojure.lang.RT.var("clojure.test.check.generators", "return");
    }
    public MovePosMapGenerator() {
    }
    public override object invoke(object pos) {
        clojure.lang.APersistentMap move = (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(StateKeyword, this.state, PosKeyword, pos);
        object isGenerator = ((clojure.lang.IFn) IsGeneratorVar.getRawRoot()).invoke(move);
        // A map built here does not satisfy generator?, so it is wrapped with return. A nil answer
        // from generator? counts as false.
        return (isGenerator is bool ? (bool) isGenerator : (isGenerator is object)) ? move : ((clojure.lang.IFn) ReturnVar.getRawRoot()).invoke(move);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
