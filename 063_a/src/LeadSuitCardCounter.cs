using Magic;
using clojure.lang;
/// <summary>
/// Counts how many of the given cards belong to the suit held in LeadSuit, using suit-cards with
/// the captured state.
/// </summary>
public class LeadSuitCardCounter : AFunction, Function<int, object> {
	internal static Var SuitCardsFunc;
	internal static Var CountFunc;
	internal object state;
	internal object LeadSuit;
	static LeadSuitCardCounter()
	{
		SuitCardsFunc = RT.var("nornerio.eqw.core", "suit-cards");
		CountFunc = RT.var("clojure.core", "count");
	}
	public LeadSuitCardCounter() : base()
	{
	}
	public int invokeTyped(object cards)
	{
		return RT.count(((IFn)SuitCardsFunc.getRawRoot()).invoke(state, cards, LeadSuit));
	}
	public override object invoke(object cards)
	{
		return invokeTyped(cards);
	}
	public override bool HasArity(int i)
	{
		if (i != 1)
			return false;
		return true;
	}
}
