/*
 * Casts an untyped game to GameState and returns whatever the game's _hand_of method gives for the
 * position.
 */
using Magic;

public class HandOfFn : clojure.lang.AFunction, Function<object, norsavel.big_two.state.GameState, object>
{

    public HandOfFn()
      : base()
    {
    }

    public virtual object invokeTyped(norsavel.big_two.state.GameState game, object position)
    {
        return game._hand_of(position);
    }

    /// <summary>
    /// Passing anything other than a GameState fails this cast with InvalidCastException.
    /// </summary>
    public override object invoke(object game, object position)
    {
        return this.invokeTyped((norsavel.big_two.state.GameState) game, position);
    }

    public override bool HasArity(int i)
    {
        if (i != 2)
            return false;
        return true;
    }

}
