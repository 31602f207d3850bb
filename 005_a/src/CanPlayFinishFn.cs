/// <summary>
/// One-argument predicate that passes the captured players and the given match to
/// nornerio.gd.core/can-play-finish? and returns that result unchanged, so it can drive a filter
/// over matches.
/// </summary>
public class CanPlayFinishFn : clojure.lang.AFunction {
    internal static clojure.lang.Var CanPlayFinishVar;
    internal object players;
    static CanPlayFinishFn()
    {
        CanPlayFinishVar = clojure.lang.RT.var("nornerio.gd.core", "can-play-finish?");
    }
    public CanPlayFinishFn()
    {
    }
    public override object invoke(object match)
    {
        return ((clojure.lang.IFn)CanPlayFinishVar.getRawRoot()).invoke(players, match);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
