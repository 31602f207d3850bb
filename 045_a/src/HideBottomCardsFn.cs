/// <summary>
/// Returns the game state with its :bottom-cards replaced by a set of unknown cards when the viewer
/// at pos should not see them; otherwise the state comes back unchanged. First the function bound
/// to nornerio.eqw/should-hide-bottom-cards-from-non-boss? is called on the state. Then pos is
/// checked against the state's :boss, and :bottom-cards must be non-empty. The masking itself is
/// handed to a ToUnknownCardSet through clojure.core/update.
/// </summary>
public class HideBottomCardsFn : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword BossKeyword;
    internal static clojure.lang.Keyword BottomCardsKeyword;
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var UnknownCardsVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var NotEqualVar;
    internal static clojure.lang.Var ShouldHideVar;

    static HideBottomCardsFn()
    {
        BossKeyword = clojure.lang.Keyword.intern((string)null, "boss");
        BottomCardsKeyword = clojure.lang.Keyword.intern((string)null, "bottom-cards");
        SetVar = clojure.lang.RT.var("clojure.core", "set");
        UpdateVar = clojure.lang.RT.var("clojure.core", "update");
        UnknownCardsVar = clojure.lang.RT.var("nornerio.eqw.core", "->unknown-cards");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        NotEqualVar = clojure.lang.RT.var("clojure.core", "not=");
        ShouldHideVar = clojure.lang.RT.var("nornerio.eqw", "should-hide-bottom-cards-from-non-boss?");
    }

    public override object invoke(object state, object pos)
    {
        object shouldHide = ((clojure.lang.IFn)ShouldHideVar.getRawRoot()).invoke(state);
        // This works like Clojure's and. A falsy shouldHide passes through as is. A missing :boss
        // gives nil, so any non-nil pos counts as non-boss. A nil or empty :bottom-cards makes seq
        // return nil, which leaves the state untouched.
        object hide = !clojure.lang.RT.booleanCast(shouldHide) ? shouldHide : (clojure.lang.RT.booleanCast(((clojure.lang.IFn)NotEqualVar.getRawRoot()).invoke(pos, ((clojure.lang.IFn)BossKeyword).invoke(state))) ? ((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(((clojure.lang.IFn)BottomCardsKeyword).invoke(state)) : (object)Magic.Constants.False);
        return clojure.lang.RT.booleanCast(hide) ? ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(state, (object)BottomCardsKeyword, (object)(new ToUnknownCardSet())) : (object)state;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
