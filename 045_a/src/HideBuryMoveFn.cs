/// <summary>
/// Masks the cards of a bury move for viewers who are not the boss. invoke first checks that the
/// move's :act equals :bury. It then asks the function bound to
/// nornerio.eqw/should-hide-bottom-cards-from-non-boss? about the state, and finally compares pos
/// with the state's :boss. Only when all three pass is the move's :cards run through a
/// ToUnknownCardSetFn via clojure.core/update. The state is only read here.
/// </summary>
public class HideBuryMoveFn : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword BossKeyword;
    internal static clojure.lang.Keyword ActKeyword;
    internal static clojure.lang.Keyword BuryKeyword;
    internal static clojure.lang.Keyword CardsKeyword;
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var UnknownCardsVar;
    internal static clojure.lang.Var EqualVar;
    internal static clojure.lang.Var NotEqualVar;
    internal static clojure.lang.Var ShouldHideVar;

    static HideBuryMoveFn()
    {
        BossKeyword = clojure.lang.Keyword.intern((string)null, "boss");
        ActKeyword = clojure.lang.Keyword.intern((string)null, "act");
        BuryKeyword = clojure.lang.Keyword.intern((string)null, "bury");
        CardsKeyword = clojure.lang.Keyword.intern((string)null, "cards");
        SetVar = clojure.lang.RT.var("clojure.core", "set");
        UpdateVar = clojure.lang.RT.var("clojure.core", "update");
        UnknownCardsVar = clojure.lang.RT.var("nornerio.eqw.core", "->unknown-cards");
        EqualVar = clojure.lang.RT.var("clojure.core", "=");
        NotEqualVar = clojure.lang.RT.var("clojure.core", "not=");
        ShouldHideVar = clojure.lang.RT.var("nornerio.eqw", "should-hide-bottom-cards-from-non-boss?");
    }

    public override object invoke(object state, object pos, object move)
    {
        object isBury = ((clojure.lang.IFn)EqualVar.getRawRoot()).invoke(((clojure.lang.IFn)ActKeyword).invoke(move), (object)BuryKeyword);
        object hide = isBury;
        if (clojure.lang.RT.booleanCast(isBury))
        {
            object shouldHide = ((clojure.lang.IFn)ShouldHideVar.getRawRoot()).invoke(state);
            // Unlike HideBottomCardsFn, this path does not test whether the cards are empty, so an
            // empty :cards still goes through the conversion.
            hide = !clojure.lang.RT.booleanCast(shouldHide) ? shouldHide : (clojure.lang.RT.booleanCast(((clojure.lang.IFn)NotEqualVar.getRawRoot()).invoke(pos, ((clojure.lang.IFn)BossKeyword).invoke(state))) ? (object)Magic.Constants.True : (object)Magic.Constants.False);
        }
        // For example, a move {:act :play} comes back as the same object: isBury is false, and
        // hide keeps that false value.
        return clojure.lang.RT.booleanCast(hide) ? ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(move, (object)CardsKeyword, (object)(new ToUnknownCardSetFn())) : (object)move;
    }

    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}
