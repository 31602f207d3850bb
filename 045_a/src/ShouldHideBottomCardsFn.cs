/// <summary>
/// Decides from flags in a state map whether the bottom cards should be hidden from non-boss
/// players. The result is truthy or falsy rather than strictly a boolean. A truthy
/// :bottom-cards-revealed? wins over everything. Otherwise a truthy :hide-bottom-cards? is returned
/// as is, and failing that, :hide-buried-cards? gates the :buried? flag.
/// </summary>
public class ShouldHideBottomCardsFn : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword HideBottomCardsKeyword;
    internal static clojure.lang.Keyword BuriedKeyword;
    internal static clojure.lang.Keyword BottomCardsRevealedKeyword;
    internal static clojure.lang.Keyword HideBuriedCardsKeyword;
    internal static clojure.lang.Var NotVar;

    static ShouldHideBottomCardsFn()
    {
        HideBottomCardsKeyword = clojure.lang.Keyword.intern((string)null, "hide-bottom-cards?");
        BuriedKeyword = clojure.lang.Keyword.intern((string)null, "buried?");
        BottomCardsRevealedKeyword = clojure.lang.Keyword.intern((string)null, "bottom-cards-revealed?");
        HideBuriedCardsKeyword = clojure.lang.Keyword.intern((string)null, "hide-buried-cards?");
        NotVar = clojure.lang.RT.var("clojure.core", "not");
    }

    public override object invoke(object state)
    {
        if (clojure.lang.RT.booleanCast(((clojure.lang.IFn)BottomCardsRevealedKeyword).invoke(state)))
        {
            return Magic.Constants.False;
        }
        object hideBottom = ((clojure.lang.IFn)HideBottomCardsKeyword).invoke(state);
        if (clojure.lang.RT.booleanCast(hideBottom))
        {
            return hideBottom;
        }
        object hideBuried = ((clojure.lang.IFn)HideBuriedCardsKeyword).invoke(state);
        // For example, {:hide-buried-cards? true :buried? nil} returns nil, and with
        // :hide-buried-cards? absent the nil lookup itself is returned.
        return clojure.lang.RT.booleanCast(hideBuried) ? ((clojure.lang.IFn)BuriedKeyword).invoke(state) : hideBuried;
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}
