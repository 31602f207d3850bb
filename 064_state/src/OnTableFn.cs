/*
 * Casts an untyped game to GameState and returns the result of its _on_table method.
 */
using Magic;

public class OnTableFn : clojure.lang.AFunction, Function<object, norsavel.big_two.state.GameState>
{

    public OnTableFn()
      : base()
    {
    }

    public virtual object invokeTyped(norsavel.big_two.state.GameState game)
    {
        return game._on_table();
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
