/*
 * Chooses the next action for a game state: its :next-act value when truthy, otherwise its :phase
 * value.
 */
using clojure.lang;

public class NextActFunction : AFunction
{
    static NextActFunction()
    {
        PhaseKeyword = Keyword.intern(null, "phase");
        NextActKeyword = Keyword.intern(null, "next-act");
    }

    public NextActFunction()
    {
    }

    static internal global::clojure.lang.Keyword PhaseKeyword;

    static internal global::clojure.lang.Keyword NextActKeyword;

    public override object invoke(object state)
    {
        object act = ((IFn)NextActKeyword).invoke(state);
        // For example, {:phase :bid} gives :bid, and {:next-act false, :phase :play} gives :play,
        // since nil and false both fall through.
        return ((act is bool ? (bool)act : act != null) ? act : ((IFn)PhaseKeyword).invoke(state));
    }

    public override bool HasArity(int c)
    {
        if (c != 1)
        {
            return false;
        }

        return true;
    }

}
