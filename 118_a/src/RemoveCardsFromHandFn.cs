/*
 * Removes cards from a hand and returns the remaining cards.
 */
using clojure.lang;

public class RemoveCardsFromHandFn : AFunction
{
	internal static Keyword IdKeyword = Keyword.intern(null, "id");

	internal static Var DifferenceVar = RT.var("clojure.set", "difference");

	internal static Var SetVar = RT.var("clojure.core", "set");

	internal static Var CardIdSetVar = RT.var("nornerio.eqw.core", "card-id-set");

	internal static Var HasUnknownVar = RT.var("nornerio.eqw.core", "has-unknown-cards?");

	internal static Var RemoveVar = RT.var("clojure.core", "remove");

	public override object invoke(object hand, object cards)
	{
		object hasUnknown = ((IFn)HasUnknownVar.getRawRoot()).invoke(hand);
		object result;
		// When the hand holds no unknown cards, removal works by whole-card equality through set
		// difference.
		if (!(hasUnknown is bool ? (bool)hasUnknown : hasUnknown != null))
		{
			result = ((IFn)DifferenceVar.getRawRoot()).invoke(hand, cards);
		}
		else
		{
			// When unknown cards are present, cards are matched by :id instead. Every hand card
			// whose :id is among the ids of cards is dropped, and the remaining cards are
			// collected into a set.
			object idSet = ((IFn)CardIdSetVar.getRawRoot()).invoke(cards);
			IFn toSet = (IFn)SetVar.getRawRoot();
			IFn remove = (IFn)RemoveVar.getRawRoot();
			result = toSet.invoke(remove.invoke(new IdMatcher
			{
				ids = idSet
			}, hand));
		}
		return result;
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
