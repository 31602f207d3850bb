/// <summary>
/// Routes a call on a game and a combination to the implementation cached for the game's runtime
/// class in __methodImplCache, which the factory must set before the first call. On a cache miss it
/// passes itself, the game, the GameState type and BreakRulesImpl to
/// clojure.core/-cache-protocol-fn, then invokes the returned function with the same two arguments.
/// Only arity 2 is reported.
/// </summary>
public class BreakRulesDispatch : clojure.lang.AFunction
{

    internal static clojure.lang.Var BreakRulesCacheVar;
    internal clojure.lang.IFn BreakRulesImpl;


    static BreakRulesDispatch()
    {
        BreakRulesDispatch.BreakRulesCacheVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public BreakRulesDispatch()
      : base()
    {
    }

    public override object invoke(object game, object combi)
    {
        clojure.lang.MethodImplCache methodImplCache = this.__methodImplCache;
        clojure.lang.IFn fnFor = methodImplCache.fnFor(clojure.lang.Util.classOf((object) game));
        if (fnFor != null)
            return fnFor.invoke(game, combi);
        return ((clojure.lang.IFn) ((clojure.lang.IFn) BreakRulesDispatch.BreakRulesCacheVar.getRawRoot()).invoke((object) this, game, (object) typeof (norsavel.big_two.state.GameState), (object) this.BreakRulesImpl)).invoke(game, combi);
    }

    public override bool HasArity(int i)
    {
        if (i != 2)
            return false;
        return true;
    }

}
