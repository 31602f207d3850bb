/// <summary>
/// Turns a card collection into a set by calling nornerio.eqw.core/-&gt;unknown-cards and then
/// clojure.core/set. Both var roots are read on every call, so later rebindings take effect.
/// </summary>
public class ToUnknownCardSet : clojure.lang.AFunction
{
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var UnknownCardsVar;

    static ToUnknownCardSet()
    {
        SetVar = clojure.lang.RT.var("clojure.core", "set");
        UnknownCardsVar = clojure.lang.RT.var("nornerio.eqw.core", "->unknown-cards");
    }

    public override object invoke(object cards)
    {
        return ((clojure.lang.IFn)SetVar.getRawRoot()).invoke(((clojure.lang.IFn)UnknownCardsVar.getRawRoot()).invoke(cards));
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}
