/// <summary>
/// Performs the same conversion as ToUnknownCardSet: -&gt;unknown-cards on the given cards, then
/// set, so duplicate results collapse into one element. HideTakeBottomMoveFn uses it for
/// take-bottom moves.
/// </summary>
public class UnknownCardSetMapper : clojure.lang.AFunction
{
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var UnknownCardsVar;

    static UnknownCardSetMapper()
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
