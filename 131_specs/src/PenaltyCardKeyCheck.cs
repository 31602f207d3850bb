/// <summary>
/// One-argument predicate returning contains? of the value and the unqualified :penalty-card?
/// keyword. Only presence is tested, so a key holding false still makes the result true.
/// </summary>
public class PenaltyCardKeyCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PenaltyCardKey;
    internal static clojure.lang.Var Contains;
    static PenaltyCardKeyCheck() {
        PenaltyCardKey = clojure.lang.Keyword.intern((string)null, "penalty-card?");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
    }
    public PenaltyCardKeyCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Contains.getRawRoot()).invoke(value, PenaltyCardKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
