/// <summary>
/// Returns the state's :next-act value by invoking the keyword on the state. The second argument is
/// accepted to keep a two-argument signature but is never read.
/// </summary>
public class NextActFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword NextActKey;
    static NextActFunction() {
        NextActKey = clojure.lang.Keyword.intern((string)null, "next-act");
    }
    public NextActFunction() {
    }
    public override object invoke(object state, object pos) {
        return ((clojure.lang.IFn) (object) NextActKey).invoke(state);
    }
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
