/// <summary>
/// One-argument predicate that reports, via contains?, whether the value has the unqualified
/// :next-pos key. Presence alone counts, so a key mapped to nil still passes.
/// </summary>
public class NextPosKeyCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword NextPosKey;
    internal static clojure.lang.Var Contains;
    static NextPosKeyCheck() {
        NextPosKey = clojure.lang.Keyword.intern((string)null, "next-pos");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
    }
    public NextPosKeyCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Contains.getRawRoot()).invoke(value, NextPosKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
