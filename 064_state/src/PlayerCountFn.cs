/*
 * Casts an untyped game to GameState and returns the result of its _player_count method.
 */
using Magic;

public class PlayerCountFn : clojure.lang.AFunction, Function<object, norsavel.big_two.state.GameState>
{

    public PlayerCountFn()
      : base()
    {
    }

    public virtual object invokeTyped(norsavel.big_two.state.GameState game)
    {
        return game._player_count();
    }

    /// <summary>
    /// A non-GameState argument fails this cast with InvalidCastException.
    /// </summary>
    public override object invoke(object game)
    {
        return this.invokeTyped((norsavel.big_two.state.GameState) game);
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
            return false;
        return true;
    }

}
