/// <summary>
/// Counts the cards of the fixed Suit in one hand by calling suit-cards with the captured state,
/// the hand and Suit, then taking RT.count of the result. SmallerThrowCardsFinder maps it over the
/// other hands, and invoke boxes the int count.
/// </summary>
public class SuitCardCounter : clojure.lang.AFunction, Magic.Function<int, object>
{
    internal static clojure.lang.Var SuitCardsVar;
    internal static clojure.lang.Var CountVar;
    internal object state;
    internal object Suit;
    public int invokeTyped(object playerCards)
    {
	return clojure.lang.RT.count((((clojure.lang.IFn)SuitCardsVar.getRawRoot()).invoke(state, playerCards, Suit)));
    }
    public override object invoke(object playerCards)
    {
	return invokeTyped(playerCards);
    }
    public override bool HasArity(int arity)
    {
	if(arity!=1)
	return false;
	return true;
    }
    static SuitCardCounter()
    {
	SuitCardsVar=(clojure.lang.RT.@var("nornerio.eqw.core", "suit-cards"));
	CountVar=(clojure.lang.RT.@var("clojure.core", "count"));
    }
}
