/*
 * Casts an untyped game to GameState and returns what its _valid_error method gives for the
 * position and combination, in that order.
 */
using Magic;

public class ValidErrorFn : clojure.lang.AFunction, Function<object, norsavel.big_two.state.GameState, object, object>
{

    public ValidErrorFn()
      : base()
    {
    }

    public virtual object invokeTyped(norsavel.big_two.state.GameState game, object pos, object combi)
    {
        return game._valid_error(pos, combi);
    }

    /// <summary>
    /// A non-GameState first argument fails this cast with InvalidCastException.
    /// </summary>
    public override object invoke(object game, object pos, object combi)
    {
        return this.invokeTyped((norsavel.big_two.state.GameState) game, pos, combi);
    }

    public override bool HasArity(int i)
    {
        if (i != 3)
            return false;
        return true;
    }

}
