/*
 * Moves the second flop card to the dealer's partner by trading one card between two seats of
 * player-cards. flopCards is read as a sequence of {:card :pos} maps like FlopLevelDecider's
 * :inti-flop-cards: the first gives the dealer seat, the last gives the second card and the seat
 * it was dealt to. When that seat is the dealer's or the partner's, player-cards comes back as
 * passed. Otherwise every seat entry goes through one PositionSwapBuilder and the results are
 * poured into a new map.
 */
using System;
using clojure.lang;

public class SecondFlopSwapper : AFunction
{
	public override object invoke(object playerCards, object flopCards)
	{
		// The seat count handed to partner-pos is the number of entries in player-cards, not a
		// rules value.
		int seatCount = RT.count(playerCards);
		object firstPos = PosKeyword.invoke(((IFn)FirstVar.getRawRoot()).invoke(flopCards));
		object partnerPos = ((IFn)PartnerPosVar.getRawRoot()).invoke(seatCount, firstPos);
		object secondPos = PosKeyword.invoke(((IFn)LastVar.getRawRoot()).invoke(flopCards));
		// settled is true when the second card lies with the dealer or with the partner, the cases
		// needing no trade; e.g. with firstPos 0, secondPos 1 and a partner-pos result of 2, both
		// tests fail and the trade runs.
		object samePos = ((IFn)EqualVar.getRawRoot()).invoke(firstPos, secondPos);
		object settled = samePos;
		if (object.ReferenceEquals(samePos, null) || samePos.Equals(false))
		{
			settled = ((IFn)EqualVar.getRawRoot()).invoke(partnerPos, secondPos);
		}
		if (object.ReferenceEquals(settled, null) || settled.Equals(false))
		{
			object secondCard = CardKeyword.invoke(((IFn)LastVar.getRawRoot()).invoke(flopCards));
			// The partner gives up whatever last returns for its hand; if partnerPos has no entry
			// this is null, and null is what the other seat receives.
			object partnerLastCard = ((IFn)LastVar.getRawRoot()).invoke(RT.get(playerCards, partnerPos));
			// StartPos is set to the partner seat and PartnerSeat to the second card's seat, so at
			// partnerPos secondCard is added and partnerLastCard removed, and at secondPos
			// partnerLastCard is added and secondCard removed.
			PositionSwapBuilder swapBuilder = new PositionSwapBuilder
			{
				StartPos = partnerPos,
				CardToAdd = partnerLastCard,
				ValueToRemove = secondCard,
				PartnerSeat = secondPos
			};
			// into {} builds a fresh map from the [seat cards] vectors, so the result is a new map
			// even for seats left alone, and the two changed hands become lazy sequences.
			object action = ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, ((IFn)MapVar.getRawRoot()).invoke(((IObj)swapBuilder).withMeta
				((IPersistentMap)RT.mapUniqueKeys(LineKeyword, 357, ColumnKeyword, 20, SourceSpanKeyword, RT.mapUniqueKeys(StartLineKeyword, 357, StartColumnKeyword, 20, EndLineKeyword, 361, EndColumnKeyword, 42))), playerCards));
			return action;
		}
		else
		{
			// The same map object that was passed in is returned.
			return playerCards;
		}
	}

	public override bool HasArity(int i)
	{
		if (i != 2)
		{
			return false;
		}
		return true;
	}

	static SecondFlopSwapper()
	{
		StartLineKeyword = Keyword.intern(null, "start-line");
		SourceSpanKeyword = Keyword.intern(null, "source-span");
		ElseKeyword = Keyword.intern(null, "else");
		EndColumnKeyword = Keyword.intern(null, "end-column");
		PosKeyword = Keyword.intern(null, "pos");
		ColumnKeyword = Keyword.intern(null, "column");
		CardKeyword = Keyword.intern(null, "card");
		LineKeyword = Keyword.intern(null, "line");
		EndLineKeyword = Keyword.intern(null, "end-line");
		StartColumnKeyword = Keyword.intern(null, "start-column");
		PartnerPosVar = RT.var("nornerio.gd.core", "partner-pos");
		NthVar = RT.var("clojure.core", "nth");
		IntoVar = RT.var("clojure.core", "into");
		FirstVar = RT.var("clojure.core", "first");
		LastVar = RT.var("clojure.core", "last");
		RemoveVar = RT.var("clojure.core", "remove");
		MapVar = RT.var("clojure.core", "map");
		CountVar = RT.var("clojure.core", "count");
		EqualVar = RT.var("clojure.core", "=");
		ConjVar = RT.var("clojure.core", "conj");
	}

	internal static Keyword StartLineKeyword;

	internal static Keyword SourceSpanKeyword;

	internal static Keyword ElseKeyword;

	internal static Keyword EndColumnKeyword;

	internal static Keyword PosKeyword;

	internal static Keyword ColumnKeyword;

	internal static Keyword CardKeyword;

	internal static Keyword LineKeyword;

	internal static Keyword EndLineKeyword;

	internal static Keyword StartColumnKeyword;

	internal static Var PartnerPosVar;

	internal static Var NthVar;

	internal static Var IntoVar;

	internal static Var FirstVar;

	internal static Var LastVar;

	internal static Var RemoveVar;

	internal static Var MapVar;

	internal static Var CountVar;

	internal static Var EqualVar;

	internal static Var ConjVar;
}
