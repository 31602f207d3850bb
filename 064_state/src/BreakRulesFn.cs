/*
 * Casts an untyped game to GameState and forwards the combination to the game's
 * _break_rules_QMARK_ method, returning its result unchanged.
 */
using Magic;

public class BreakRulesFn : clojure.lang.AFunction, Function<object, norsavel.big_two.state.GameState, object>
{

    public BreakRulesFn()
      : base()
    {
    }

    public virtual object invokeTyped(norsavel.big_two.state.GameState game, object combi)
    {
        return game._break_rules_QMARK_(combi);
    }

    /// <summary>
    /// A game that is not a GameState fails this cast with InvalidCastException before any rule is
    /// checked.
    /// </summary>
    public override object invoke(object game, object combi)
    {
        return this.invokeTyped((norsavel.big_two.state.GameState) game, combi);
    }

    public override bool HasArity(int i)
    {
        if (i != 2)
            return false;
        return true;
    }

}
