/*
 * Predicate for clojure.core/some that recognises the twin of a given card: a card map whose :suit
 * and :num equal the expected ones but whose :id differs. Each instance carries the expected id,
 * suit and num in its fields. On a match invoke returns the card map itself, so some yields that
 * card rather than true.
 */
using System;
using clojure.lang;

public class CardMatchFilter : AFunction
{
	public override object invoke(object card)
	{
		// A seq argument is first made a hash map, as map destructuring does, so :id, :suit and
		// :num can be read from either form; a matching seq is handed back in map form.
		object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(card);
		object cardMap = !(object.ReferenceEquals(isSeq, null) || isSeq.Equals(false)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)card)) : card;
		object id = RT.get(cardMap, IdKeyword);
		object suit = RT.get(cardMap, SuitKeyword);
		object num = RT.get(cardMap, NumKeyword);
		// A card with the same id is the very card being matched against, so it is rejected before
		// suit and num are compared.
		object differentId = ((IFn)NotEqualVar.getRawRoot()).invoke(id, ExpectedId);
		if (object.ReferenceEquals(differentId, null) || differentId.Equals(false))
		{
			return Magic.Constants.False;
		}
		object sameSuit = ((IFn)EqualVar.getRawRoot()).invoke(suit, ExpectedSuit);
		if (object.ReferenceEquals(sameSuit, null) || sameSuit.Equals(false))
		{
			return sameSuit;
		}
		object sameNum = ((IFn)EqualVar.getRawRoot()).invoke(num, ExpectedNum);
		// The card map is returned on a match; e.g. expected id 3, suit :s, num 7 against a card
		// with id 40, suit :s, num 7 gives back that card map.
		return !(object.ReferenceEquals(sameNum, null) || sameNum.Equals(false)) ? cardMap : sameNum;
	}

	public override bool HasArity(int i)
	{
		if (i != 1)
		{
			return false;
		}
		return true;
	}

	static CardMatchFilter()
	{
		SuitKeyword = Keyword.intern(null, "suit");
		NumKeyword = Keyword.intern(null, "num");
		IdKeyword = Keyword.intern(null, "id");
		SeqVar = RT.var("clojure.core", "seq");
		EqualVar = RT.var("clojure.core", "=");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		NotEqualVar = RT.var("clojure.core", "not=");
	}

	internal static Keyword SuitKeyword;

	internal static Keyword NumKeyword;

	internal static Keyword IdKeyword;

	internal static Var SeqVar;

	internal static Var EqualVar;

	internal static Var SeqPredicateVar;

	internal static Var NotEqualVar;

	internal object ExpectedId;

	internal object ExpectedSuit;

	internal object ExpectedNum;
}
