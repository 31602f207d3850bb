/// <summary>
/// Routes a single-game call to the implementation cached for the game's runtime class in
/// __methodImplCache. On a miss it passes itself, the game, the GameState type and OnTableImpl to
/// clojure.core/-cache-protocol-fn and invokes the returned function with the game. Only arity 1 is
/// reported.
/// </summary>
public class OnTableDispatch : clojure.lang.AFunction
{

    internal static clojure.lang.Var OnTableCacheVar;
    internal clojure.lang.IFn OnTableImpl;


    static OnTableDispatch()
    {
        OnTableDispatch.OnTableCacheVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public OnTableDispatch()
      : base()
    {
    }

    public override object invoke(object game)
    {
        clojure.lang.MethodImplCache methodImplCache = this.__methodImplCache;
        clojure.lang.IFn fnFor = methodImplCache.fnFor(clojure.lang.Util.classOf((object) game));
        if (fnFor != null)
            return fnFor.invoke(game);
        return ((clojure.lang.IFn) ((clojure.lang.IFn) OnTableDispatch.OnTableCacheVar.getRawRoot()).invoke((object) this, game, (object) typeof (norsavel.big_two.state.GameState), (object) this.OnTableImpl)).invoke(game);
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
            return false;
        return true;
    }

}
