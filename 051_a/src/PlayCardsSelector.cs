/*
 * A predicate over on-turn entries that is truthy only for a play act carrying at least one card.
 * For a play, it returns the non-empty cards themselves, so the result doubles as the cards.
 * Otherwise it returns the false equality result or null.
 */
using System;
using clojure.lang;

public class PlayCardsSelector : AFunction
{
    internal static Keyword ActKeyword;
    internal static Keyword CardsKeyword;
    internal static Keyword PlayKeyword;
    internal static Var NotEmptyVar;
    internal static Var EqualsVar;

    static PlayCardsSelector()
    {
        ActKeyword = Keyword.intern((String)null, "act");
        CardsKeyword = Keyword.intern((String)null, "cards");
        PlayKeyword = Keyword.intern((String)null, "play");
        NotEmptyVar = RT.var("clojure.core", "not-empty");
        EqualsVar = RT.var("clojure.core", "=");
    }

    public PlayCardsSelector()
    {
    }

    public override Object invoke(Object act)
    {
        object isPlay = (Object)((IFn)EqualsVar.getRawRoot()).invoke((Object)PlayKeyword, (Object)((IFn)ActKeyword).invoke(act));
        var result = isPlay;
        // When the act is not play, the false equality result is returned. When it is play, empty
        // or null cards give null through not-empty, so the entry is filtered out.
        return (isPlay is bool ? (Boolean)result : result != null) ? (Object)((IFn)NotEmptyVar.getRawRoot()).invoke((Object)((IFn)CardsKeyword).invoke(act)) : result;
    }

    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 1:
                return true;
            default:
                return false;
        }
    }
}
