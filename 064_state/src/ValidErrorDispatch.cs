/// <summary>
/// Routes a call on a game, a position and a combination to the implementation cached for the
/// game's runtime class in __methodImplCache. Only the game selects the implementation. On a miss
/// it passes itself, the game, the GameState type and ValidErrorImpl to
/// clojure.core/-cache-protocol-fn, then invokes the returned function with all three arguments.
/// Only arity 3 is reported.
/// </summary>
public class ValidErrorDispatch : clojure.lang.AFunction
{

    internal static clojure.lang.Var ValidErrorCacheVar;
    internal clojure.lang.IFn ValidErrorImpl;


    static ValidErrorDispatch()
    {
        ValidErrorDispatch.ValidErrorCacheVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public ValidErrorDispatch()
      : base()
    {
    }

    public override object invoke(object game, object pos, object combi)
    {
        clojure.lang.MethodImplCache methodImplCache = this.__methodImplCache;
        clojure.lang.IFn fnFor = methodImplCache.fnFor(clojure.lang.Util.classOf((object) game));
        if (fnFor != null)
            return fnFor.invoke(game, pos, combi);
        return ((clojure.lang.IFn) ((clojure.lang.IFn) ValidErrorDispatch.ValidErrorCacheVar.getRawRoot()).invoke((object) this, game, (object) typeof (norsavel.big_two.state.GameState), (object) this.ValidErrorImpl)).invoke(game, pos, combi);
    }

    public override bool HasArity(int i)
    {
        if (i != 3)
            return false;
        return true;
    }

}
