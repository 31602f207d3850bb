/*
 * Looks up a card's rank in the table built by card-order. Options and the card may each be a map
 * or a seq of alternating keys and values. A table stored under :card-order is used when it is
 * present and truthy; otherwise card-order rebuilds it from the options on every call.
 */
using clojure.lang;

public class CardRankFn : AFunction
{
	internal static Keyword SuitKey = Keyword.intern(null, "suit");

	internal static Keyword NumKey = Keyword.intern(null, "num");

	internal static Keyword MainSuitKey = Keyword.intern(null, "main-suit");

	internal static Keyword CardOrderKey = Keyword.intern(null, "card-order");

	internal static Var CardOrderVar = RT.var("nornerio.eqw.core", "card-order");

	internal static Var SeqVar = RT.var("clojure.core", "seq");

	internal static Var EqualsVar = RT.var("clojure.core", "=");

	internal static Var SeqPredVar = RT.var("clojure.core", "seq?");

	public override object invoke(object state, object card)
	{
		object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(state);
		object options = (isSeq is bool ? (bool)isSeq : isSeq != null) ? ((object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(state as ISeq))) : state;
		object mainSuit = RT.get(options, MainSuitKey);
		object isCardSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(card);
		object cardMap = (isCardSeq is bool ? (bool)isCardSeq : isCardSeq != null) ? ((object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(card as ISeq))) : card;
		object suit = RT.get(cardMap, SuitKey);
		object num = RT.get(cardMap, NumKey);
		object cardOrder = CardOrderKey.invoke(options);
		IFn order = (IFn)((cardOrder is bool ? (bool)cardOrder : cardOrder != null) ? cardOrder : ((IFn)CardOrderVar.getRawRoot()).invoke(options));
		object isMainSuit = ((IFn)EqualsVar.getRawRoot()).invoke(suit, mainSuit);
		// A main-suit card is looked up by [main-suit num] and any other card by its bare num, so
		// a constant-main-order num still ranks in the main group whatever its suit. A key missing
		// from the table yields nil.
		return order.invoke((isMainSuit is bool ? (bool)isMainSuit : isMainSuit != null) ? ((object)RT.vector(mainSuit, num)) : num);
	}

	public override bool HasArity(int c)
	{
		if (c != 2)
		{
			return false;
		}
		return true;
	}
}
