/// <summary>
/// Masks the cards of a take-bottom move for viewers other than the boss. It mirrors HideBuryMoveFn
/// but matches :act against :take-bottom. It also reads the state's :hide-bottom-cards? flag
/// directly instead of calling should-hide-bottom-cards-from-non-boss?, so :bottom-cards-revealed?
/// and :hide-buried-cards? have no effect on it. Masking goes through UnknownCardSetMapper with
/// clojure.core/update, and only the move is rebuilt.
/// </summary>
public class HideTakeBottomMoveFn : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword HideBottomCardsKeyword;
    internal static clojure.lang.Keyword BossKeyword;
    internal static clojure.lang.Keyword ActKeyword;
    internal static clojure.lang.Keyword TakeBottomKeyword;
    internal static clojure.lang.Keyword CardsKeyword;
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var UnknownCardsVar;
    internal static clojure.lang.Var EqualVar;
    internal static clojure.lang.Var NotEqualVar;

    static HideTakeBottomMoveFn()
    {
        HideBottomCardsKeyword = clojure.lang.Keyword.intern((string)null, "hide-bottom-cards?");
        BossKeyword = clojure.lang.Keyword.intern((string)null, "boss");
        ActKeyword = clojure.lang.Keyword.intern((string)null, "act");
        TakeBottomKeyword = clojure.lang.Keyword.intern((string)null, "take-bottom");
        CardsKeyword = clojure.lang.Keyword.intern((string)null, "cards");
        SetVar = clojure.lang.RT.var("clojure.core", "set");
        UpdateVar = clojure.lang.RT.var("clojure.core", "update");
        UnknownCardsVar = clojure.lang.RT.var("nornerio.eqw.core", "->unknown-cards");
        EqualVar = clojure.lang.RT.var("clojure.core", "=");
        NotEqualVar = clojure.lang.RT.var("clojure.core", "not=");
    }

    public override object invoke(object state, object pos, object move)
    {
        object isTakeBottom = ((clojure.lang.IFn)EqualVar.getRawRoot()).invoke(((clojure.lang.IFn)ActKeyword).invoke(move), (object)TakeBottomKeyword);
        object hide = isTakeBottom;
        if (clojure.lang.RT.booleanCast(isTakeBottom))
        {
            // A missing :hide-bottom-cards? key yields nil, which is falsy, so hide becomes nil
            // and the move is returned unchanged.
            object hideBottom = ((clojure.lang.IFn)HideBottomCardsKeyword).invoke(state);
            // Worked case: with state {:hide-bottom-cards? true :boss 2}, pos 1 gives true, while
            // pos 2 gives false, so the boss still sees the real cards.
            hide = !clojure.lang.RT.booleanCast(hideBottom) ? hideBottom : (clojure.lang.RT.booleanCast(((clojure.lang.IFn)NotEqualVar.getRawRoot()).invoke(pos, ((clojure.lang.IFn)BossKeyword).invoke(state))) ? (object)Magic.Constants.True : (object)Magic.Constants.False);
        }
        return clojure.lang.RT.booleanCast(hide) ? ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(move, (object)CardsKeyword, (object)(new UnknownCardSetMapper())) : (object)move;
    }

    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}
