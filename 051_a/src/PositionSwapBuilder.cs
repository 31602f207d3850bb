/*
 * Rewrites one [seat cards] entry for a card exchange between two seats and leaves every other
 * seat's cards as they are. At the StartPos seat it adds ValueToRemove and drops CardToAdd; at the
 * PartnerSeat seat it adds CardToAdd and drops ValueToRemove, so the two seats trade those cards.
 */
using System;
using clojure.lang;

public class PositionSwapBuilder : AFunction
{

	public override APersistentVector invokeTyped(object seatCards)
	{
		object pos = ((IFn)NthVar.getRawRoot()).invoke(seatCards, 0L, null);
		object cards = ((IFn)NthVar.getRawRoot()).invoke(seatCards, 1L, null);
		object[] args = new object[2];
		args[0] = pos;
		int index = 1;
		// The StartPos test comes first, so if StartPos and PartnerSeat named the same seat only
		// this branch would run.
		object isStartPos = ((IFn)EqualVar.getRawRoot()).invoke(pos, StartPos);
		object newCards;
		if (object.ReferenceEquals(isStartPos, null) || isStartPos.Equals(false))
		{
			object isPartnerSeat = ((IFn)EqualVar.getRawRoot()).invoke(pos, PartnerSeat);
			// remove drops every element equal to the value and returns a lazy sequence, so a
			// changed hand loses its original collection type; conj adds at the front of a list or
			// the end of a vector.
			newCards = (object.ReferenceEquals(isPartnerSeat, null) || isPartnerSeat.Equals(false) ? cards : ((IFn)RemoveVar.getRawRoot()).invoke(new EqualsSecondValue
			{
				ExpectedValue = ValueToRemove
			}, ((IFn)ConjVar.getRawRoot()).invoke(cards, CardToAdd)));
		}
		else
		{
			newCards = (((IFn)RemoveVar.getRawRoot()).invoke(new EqualsFirstValue
			{
				ExpectedValue = CardToAdd
			}, ((IFn)ConjVar.getRawRoot()).invoke(cards, ValueToRemove)));
		}
		// The result is always the two-element vector [pos newCards], the shape into {} needs to
		// rebuild a map.
		args[index] = newCards;
		return (APersistentVector)RT.vector(args);
	}

	public override object invoke(object seatCards)
	{
		return invokeTyped(seatCards);
	}

	public override bool HasArity(int i)
	{
		if (i != 1)
		{
			return false;
		}
		return true;
	}

	static PositionSwapBuilder()
	{
		ElseKeyword = Keyword.intern(null, "else");
		NthVar = RT.var("clojure.core", "nth");
		RemoveVar = RT.var("clojure.core", "remove");
		EqualVar = RT.var("clojure.core", "=");
		ConjVar = RT.var("clojure.core", "conj");
	}

	internal static Keyword ElseKeyword;

	internal static Var NthVar;

	internal static Var RemoveVar;

	internal static Var EqualVar;

	internal static Var ConjVar;

	internal object StartPos;

	internal object CardToAdd;

	internal object ValueToRemove;

	internal object PartnerSeat;
}
