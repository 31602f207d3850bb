/*
 * Turns one [seat cards] entry of the player-cards map into [seat twin-card] when that seat's
 * cards hold the twin of the card described by CardId, CardSuit and CardNum, and into null
 * otherwise. Each call builds a CardMatchFilter from those three fields and lets clojure.core/some
 * scan the card list, so the first matching card in list order is the one reported.
 */
using System;
using clojure.lang;

public class CardPairBuilder : AFunction
{


	public override object invoke(object entry)
	{
		// The entry is read by position, so a map entry and a two-element vector both work; nth
		// with a null default gives null for a missing slot instead of throwing.
		object pos = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
		object cards = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
		CardMatchFilter matcher = new CardMatchFilter
			{
				ExpectedId = CardId,
				ExpectedSuit = CardSuit,
				ExpectedNum = CardNum
			};
		// The attached map only holds line and column keys; matching does not read it.
		object found = ((IFn)SomeVar.getRawRoot()).invoke(((IObj)matcher).withMeta
			((IPersistentMap)RT.mapUniqueKeys(LineKeyword, 305, ColumnKeyword, 41, SourceSpanKeyword, RT.mapUniqueKeys(StartLineKeyword, 305, StartColumnKeyword, 41, EndLineKeyword, 309, EndColumnKeyword, 53))), cards);
		// Returning null lets an outer some skip this seat and try the next one.
		return !(object.ReferenceEquals(found, null) || found.Equals(false)) ? RT.vector(pos, found) : null;
	}

	public override bool HasArity(int i)
	{
		if (i != 1)
		{
			return false;
		}
		return true;
	}

	static CardPairBuilder()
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

	/// <summary>
	/// Set by SecondFlopCardFinder from the first flop card's :id; CardSuit and CardNum are filled
	/// the same way.
	/// </summary>
	internal object CardId;

	internal object CardSuit;

	internal object CardNum;
}
