/*
 * Acts as a predicate for filtering moves: it is truthy only for a move whose :act is :play and
 * whose :cards is non-empty.
 */
using clojure.lang;

public class PlayedCards : AFunction
{
    internal static Keyword Act;
    internal static Keyword Cards;
    internal static Keyword Play;
    internal static Var NotEmpty;
    internal static Var Equal;

    static PlayedCards()
    {
        Act = Keyword.intern(null, "act");
        Cards = Keyword.intern(null, "cards");
        Play = Keyword.intern(null, "play");
        NotEmpty = RT.var("clojure.core", "not-empty");
        Equal = RT.var("clojure.core", "=");
    }

    public PlayedCards()
    {
    }

    public override object invoke(object move)
    {
        // The :act value is read by invoking the keyword on the move, so a nil move simply gives
        // nil and is not a play.
        object isPlay = ((IFn) Equal.getRawRoot()).invoke(Play, ((IFn) Act).invoke(move));

        object test = isPlay;

        // A non-play returns the false result of =, and a play returns not-empty of its cards,
        // which is nil for empty or missing cards; either way filter drops it.
        return (isPlay is bool ? (bool) test : test != null)
            ? ((IFn) NotEmpty.getRawRoot()).invoke(Cards.invoke(move))
            : isPlay;
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }

        return true;
    }
}
