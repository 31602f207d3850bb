/// <summary>
/// Last step of move-cg. It receives the cards drawn by cards-played-cg and packs them, with the
/// captured state and position, into a {:state :pos :cards} map. It then hands bind a generator of
/// that map.
/// </summary>
public class CardsPlayedMapGenerator : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PosKeyword;
    internal static clojure.lang.Keyword StateKeyword;
    internal static clojure.lang.Keyword CardsKeyword;
    internal static clojure.lang.Var IsGeneratorVar;
    internal static clojure.lang.Var ReturnVar;
    internal object state;
    /// <summary>
    /// CardsPlayedBindGenerator sets both fields before this object is handed to bind.
    /// </summary>
    internal object pos;
    static CardsPlayedMapGenerator() {
        PosKeyword = clojure.lang.Keyword.intern(null, "pos");
        StateKeyword = clojure.lang.Keyword.intern(null, "state");
        CardsKeyword = clojure.lang.Keyword.intern(null, "cards");
        IsGeneratorVar = clojure.lang.RT.var("clojure.test.check.generators", "generator?");
        ReturnVar = clojure.lang.RT.var("clojure.test.check.generators", "return");
    }
    public CardsPlayedMapGenerator() {
    }
    public override object invoke(object cards) {
        clojure.lang.APersistentMap move = (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(StateKeyword, this.state, PosKeyword, this.pos, CardsKeyword, cards);
        object isGenerator = ((clojure.lang.IFn) IsGeneratorVar.getRawRoot()).invoke(move);
        // bind needs a generator back, so a plain map is wrapped with return, and a value that
        // reports generator? passes through unchanged. A nil answer counts as false and any
        // non-boolean, non-nil answer counts as true.
        return (isGenerator is bool ? (bool) isGenerator : (isGenerator is object)) ? move : ((clojure.lang.IFn) ReturnVar.getRawRoot()).invoke(move);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
