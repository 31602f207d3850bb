/// <summary>
/// Routes a call on a game and a combination to the implementation cached for the game's runtime
/// class in __methodImplCache. On a miss it passes itself, the game, the GameState type and
/// UpdateImpl to clojure.core/-cache-protocol-fn, then invokes the returned function with both
/// arguments. Only arity 2 is reported.
/// </summary>
public class UpdateDispatch : clojure.lang.AFunction
{

    internal static clojure.lang.Var UpdateCacheVar;
    internal clojure.lang.IFn UpdateImpl;


    static UpdateDispatch()
    {
        UpdateDispatch.UpdateCacheVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public UpdateDispatch()
      : base()
    {
    }

    public override object invoke(object game, object combi)
    {
        clojure.lang.MethodImplCache methodImplCache = this.__methodImplCache;
        clojure.lang.IFn fnFor = methodImplCache.fnFor(clojure.lang.Util.classOf((object) game));
        if (fnFor != null)
            return fnFor.invoke(game, combi);
        return ((clojure.lang.IFn) ((clojure.lang.IFn) UpdateDispatch.UpdateCacheVar.getRawRoot()).invoke((object) this, game, (object) typeof (norsavel.big_two.state.GameState), (object) this.UpdateImpl)).invoke(game, combi);
    }

    public override bool HasArity(int i)
    {
        if (i != 2)
            return false;
        return true;
    }

}
