/*
 * Finds the most recent bid point by evaluating (some second (reverse bid_records)).
 */
using Magic;
public class LatestBidPointFn : clojure.lang.AFunction {
    internal static clojure.lang.Var SecondVar;
    internal static clojure.lang.Var SomeVar;
    internal static clojure.lang.Var ReverseVar;
    static LatestBidPointFn () {
        SecondVar = clojure.lang.RT.var("clojure.core", "second");
        SomeVar = clojure.lang.RT.var("clojure.core", "some");
        ReverseVar = clojure.lang.RT.var("clojure.core", "reverse");
    }
    public LatestBidPointFn () {
    }
    /// <summary>
    /// Walks the records from last to first and returns the first truthy second element. For [[a 1]
    /// [b nil] [c 2] [d nil]] the result is 2. Empty or nil records, or records whose seconds are
    /// all nil or false, give nil.
    /// </summary>
    public override object invoke (object bid_records) {
        return ((clojure.lang.IFn)SomeVar.getRawRoot ()).invoke (SecondVar.getRawRoot (), ((clojure.lang.IFn)ReverseVar.getRawRoot ()).invoke (bid_records));
    }
    public override bool HasArity (int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
