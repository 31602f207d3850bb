using clojure.lang;
/// <summary>
/// Predicate that is true when SuitMapper maps a card to the suit stored in LeadSuit; used with
/// every? over the played cards.
/// </summary>
public class LeadSuitComparer : AFunction {
	internal static Var EqualsFunc;
	internal object LeadSuit;
	internal object SuitMapper;
	static LeadSuitComparer()
	{
		EqualsFunc = RT.var("clojure.core", "=");
	}
	public LeadSuitComparer() : base()
	{
	}
	public override object invoke(object card)
	{
		return ((IFn)EqualsFunc.getRawRoot()).invoke(LeadSuit, ((IFn)SuitMapper).invoke(card));
	}
	public override bool HasArity(int i)
	{
		if (i != 1)
			return false;
		return true;
	}
}
