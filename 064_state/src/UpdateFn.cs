/*
 * Casts an untyped game to GameState and returns what its _update method yields for the
 * combination.
 */
using Magic;

public class UpdateFn : clojure.lang.AFunction, Function<object, norsavel.big_two.state.GameState, object>
{

    public UpdateFn()
      : base()
    {
    }

    public virtual object invokeTyped(norsavel.big_two.state.GameState game, object combi)
    {
        return game._update(combi);
    }

    /// <summary>
    /// A non-GameState argument fails this cast with InvalidCastException before any update
    /// happens.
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
