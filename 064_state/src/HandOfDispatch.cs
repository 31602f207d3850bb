/// <summary>
/// Routes a call on a game and a position to the implementation cached for the game's runtime class
/// in __methodImplCache, set by the factory. On a miss it hands itself, the game, the GameState
/// type and HandOfImpl to clojure.core/-cache-protocol-fn, then invokes the returned function with
/// the game and position. Only arity 2 is reported.
/// </summary>
public class HandOfDispatch : clojure.lang.AFunction
{

    internal static clojure.lang.Var HandOfCacheVar;
    internal clojure.lang.IFn HandOfImpl;


    static HandOfDispatch()
    {
        HandOfDispatch.HandOfCacheVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public HandOfDispatch()
      : base()
    {
    }

    public override object invoke(object game, object position)
    {
        clojure.lang.MethodImplCache methodImplCache = this.__methodImplCache;
        clojure.lang.IFn fnFor = methodImplCache.fnFor(clojure.lang.Util.classOf((object) game));
        if (fnFor != null)
            return fnFor.invoke(game, position);
        return ((clojure.lang.IFn) ((clojure.lang.IFn) HandOfDispatch.HandOfCacheVar.getRawRoot()).invoke((object) this, game, (object) typeof (norsavel.big_two.state.GameState), (object) this.HandOfImpl)).invoke(game, position);
    }

    public override bool HasArity(int i)
    {
        if (i != 2)
            return false;
        return true;
    }

}
