/// <summary>
/// Player position predicate built on spec's int-in-range?, with start 0 and end the current root
/// of the utils max-player var.
/// </summary>
public class PlayerIndexCheck : clojure.lang.AFunction {
    internal static clojure.lang.Var MaxPlayer;
    internal static clojure.lang.Var IntInRange;
    static PlayerIndexCheck() {
        MaxPlayer = clojure.lang.RT.var("norsavel.big-two.specs.utils", "max-player");
        IntInRange = clojure.lang.RT.var("clojure.spec.alpha", "int-in-range?");
    }
    public PlayerIndexCheck() {
    }
    public override object invoke(object position) {
        // The end is exclusive: with a max-player of 4, positions 0 to 3 pass and 4 fails.
        return ((clojure.lang.IFn)IntInRange.getRawRoot()).invoke(0L, MaxPlayer.getRawRoot(), position);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
