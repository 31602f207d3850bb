/// <summary>
/// Zero-argument function that returns an integer generator for player positions from
/// clojure.spec.gen.alpha's large-integer*. It reads max-player at each call.
/// </summary>
public class PlayerRangeGen : clojure.lang.AFunction {
    internal static clojure.lang.Keyword MinKey;
    internal static clojure.lang.Keyword MaxKey;
    internal static clojure.lang.Var MaxPlayer;
    internal static clojure.lang.Var Dec;
    internal static clojure.lang.Var LargeInteger;
    static PlayerRangeGen() {
        MinKey = clojure.lang.Keyword.intern((string)null, "min");
        MaxKey = clojure.lang.Keyword.intern((string)null, "max");
        MaxPlayer = clojure.lang.RT.var("norsavel.big-two.specs.utils", "max-player");
        Dec = clojure.lang.RT.var("clojure.core", "dec");
        LargeInteger = clojure.lang.RT.var("clojure.spec.gen.alpha", "large-integer*");
    }
    public PlayerRangeGen() {
    }
    /// <summary>A generator of positions: integers from 0 to max-player - 1.</summary>
    public override object invoke() {
        // The large-integer* bounds are inclusive, so :max is dec of max-player to match the
        // exclusive end used by the position predicate; e.g. a max-player of 4 gives :min 0 and
        // :max 3.
        return ((clojure.lang.IFn)LargeInteger.getRawRoot()).invoke(clojure.lang.RT.mapUniqueKeys(MinKey, 0L, MaxKey, ((clojure.lang.IFn)Dec.getRawRoot()).invoke(MaxPlayer.getRawRoot())));
    }
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}
