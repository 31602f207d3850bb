/// <summary>
/// Maps a card collection to unknown cards via nornerio.eqw.core/-&gt;unknown-cards and wraps the
/// result with clojure.core/set. HideBuryMoveFn hands an instance of it to update for a move's
/// :cards.
/// </summary>
public class ToUnknownCardSetFn : clojure.lang.AFunction
{
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var UnknownCardsVar;

    static ToUnknownCardSetFn()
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
