/*
 * Implements find-second-flop-card: given the player-cards map of seat to card list and the first
 * flop card, it finds where that card's twin lies, the card with the same :suit and :num but
 * another :id. The three values are read once and stored in a CardPairBuilder, and
 * clojure.core/some walks the seats with it. The answer is [seat card] for the first seat in the
 * map's iteration order that holds a twin, or null when no seat does.
 */
using System;
using clojure.lang;

public class SecondFlopCardFinder : clojure.lang.AFunction
{

	public override object invoke(object playerCards, object firstFlopCard)
	{
		object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(firstFlopCard);
		// The first card may be a seq of key/value pairs; it is made a hash map before :id, :suit
		// and :num are read, matching the map destructuring in the var's arglists.
		object firstCard = !(object.ReferenceEquals(isSeq, null) || isSeq.Equals(false)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)firstFlopCard)) : firstFlopCard;
		// If firstFlopCard is null, all three reads give null and the search then looks for a card
		// with null suit and num but a non-null id.
		object firstId = RT.get(firstCard, IdKeyword);
		object firstSuit = RT.get(firstCard, SuitKeyword);
		object firstNum = RT.get(firstCard, NumKeyword);
		CardPairBuilder pairBuilder = new CardPairBuilder
			{
				CardId = firstId,
				CardSuit = firstSuit,
				CardNum = firstNum
			};
		// The attached map holds only line and column keys; some stops at the first seat for which
		// the builder returns a non-null vector.
		return ((IFn)SomeVar.getRawRoot()).invoke(((IObj)pairBuilder).withMeta
			((IPersistentMap)RT.mapUniqueKeys(LineKeyword, 304, ColumnKeyword, 10, SourceSpanKeyword, RT.mapUniqueKeys(StartLineKeyword, 304, StartColumnKeyword, 10, EndLineKeyword, 311, EndColumnKeyword, 32))), playerCards);
	}

	public override bool HasArity(int i)
	{
		// Only two-argument calls are accepted.
		if (i != 2)
		{
			return false;
		}
		return true;
	}

	static SecondFlopCardFinder()
	{
		SuitKeyword = Keyword.intern(null, "suit");
		NumKeyword = Keyword.intern(null, "num");
		StartLineKeyword = Keyword.intern(null, "start-line");
		SourceSpanKeyword = Keyword.intern(null, "source-span");
		EndColumnKeyword = Keyword.intern(null, "end-column");
		ColumnKeyword = Keyword.intern(null, "column");
		LineKeyword = Keyword.intern(null, "line");
		IdKeyword = Keyword.intern(null, "id");
		EndLineKeyword = Keyword.intern(null, "end-line");
		StartColumnKeyword = Keyword.intern(null, "start-column");
		NthVar = RT.var("clojure.core", "nth");
		SomeVar = RT.var("clojure.core", "some");
		SeqVar = RT.var("clojure.core", "seq");
		EqualVar = RT.var("clojure.core", "=");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		NotEqualVar = RT.var("clojure.core", "not=");
	}

	internal static Keyword SuitKeyword;

	internal static Keyword NumKeyword;

	internal static Keyword StartLineKeyword;

	internal static Keyword SourceSpanKeyword;

	internal static Keyword EndColumnKeyword;

	internal static Keyword ColumnKeyword;

	internal static Keyword LineKeyword;

	internal static Keyword IdKeyword;

	internal static Keyword EndLineKeyword;

	internal static Keyword StartColumnKeyword;

	internal static Var NthVar;

	internal static Var SomeVar;

	internal static Var SeqVar;

	internal static Var EqualVar;

	internal static Var SeqPredicateVar;

	internal static Var NotEqualVar;
}
