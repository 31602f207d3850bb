/*
 * Decides the level card from a flipped card. It picks a non-joker card from the start seat's hand
 * as the first flop card, asks find-second-flop-card where that card's twin was dealt, and feeds
 * the first card's :num to next-level. The result map holds the level, the same level for the
 * first two camps, the two flop cards at the seats they were dealt to under :inti-flop-cards, and
 * under :flop-cards the seats they should end at. No hand in player-cards is changed here.
 */
using System;
using clojure.lang;

public class FlopLevelDecider : AFunction
{
	public override APersistentMap invokeTyped(object rules, object playerCards, object shuffleFn)
	{
		object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(rules);
		// rules may arrive as a seq of key/value pairs; it is made a hash map so :start-pos,
		// :player-count and :camps can be read.
		object rulesMap = !(object.ReferenceEquals(isSeq, null) || isSeq.Equals(false)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)rules)) : rules;
		object startPos = RT.get(rulesMap, StartPosKeyword);
		object playerCount = RT.get(rulesMap, PlayerCountKeyword);
		object camps = RT.get(rulesMap, CampsKeyword);
		FirstElementSelector selector = new FirstElementSelector
			{
				SourceFunction = shuffleFn
			};
		IObj pickFirst = ((IObj)selector).withMeta
			((IPersistentMap)RT.mapUniqueKeys(LineKeyword, 328, ColumnKeyword, 21, SourceSpanKeyword, RT.mapUniqueKeys(StartLineKeyword, 328, StartColumnKeyword, 21, EndLineKeyword, 328, EndColumnKeyword, 59)));
		// partner-pos gets the player count from rules, not a count of player-cards.
		object partnerPos = ((IFn)PartnerPosVar.getRawRoot()).invoke(playerCount, startPos);
		// Cards whose suit is :j are removed before the pick, so the first flop card is never one
		// of them; if the seat has no hand or only such cards, the picker receives an empty
		// sequence.
		object firstCard = ((IFn)pickFirst).invoke(((IFn)RemoveVar.getRawRoot()).invoke(new JokerSuitCheck(), RT.get(playerCards, startPos)));
		// Yields [seat card] for the first seat in player-cards order holding the twin, or null;
		// on null, nth's default leaves both secondPos and secondCard null.
		object secondFlop = ((IFn)FindSecondFlopCardVar.getRawRoot()).invoke(playerCards, firstCard);
		object secondPos = ((IFn)NthVar.getRawRoot()).invoke(secondFlop, 0L, null);
		object secondCard = ((IFn)NthVar.getRawRoot()).invoke(secondFlop, 1L, null);
		// The level comes from the first card alone; the twin has the same :num by construction.
		object level = ((IFn)NextLevelVar.getRawRoot()).invoke(NumKeyword.invoke(firstCard), Magic.Constants.True);
		// True whenever the twin was dealt anywhere but the start seat, including to the partner
		// already; in both cases :flop-cards puts it at partnerPos, so a twin the partner already
		// holds keeps its seat.
		object movesToPartner = ((IFn)NotEqualVar.getRawRoot()).invoke(startPos, secondPos);
		// zipmap pairs camps with a two-element vector, so only the first two camps get an entry,
		// both at the same level; e.g. camps [:a :b :c] gives {:a level, :b level}.
		return (APersistentMap)RT.mapUniqueKeys(
			LevelCardNumKeyword, level,
			CampsLevelKeyword, ((IFn)ZipmapVar.getRawRoot()).invoke(camps, RT.vector(level, level)),
			IntiFlopCardsKeyword, RT.vector(RT.mapUniqueKeys(CardKeyword, firstCard, PosKeyword, startPos), RT.mapUniqueKeys(CardKeyword, secondCard, PosKeyword, secondPos)),
			FlopCardsKeyword, RT.vector(RT.mapUniqueKeys(CardKeyword, firstCard, PosKeyword, startPos), RT.mapUniqueKeys(CardKeyword, secondCard, PosKeyword, !(object.ReferenceEquals(movesToPartner, null) || movesToPartner.Equals(false)) ? partnerPos : startPos)));
	}

	/// <summary>
	/// Untyped IFn entry point; it only forwards to invokeTyped.
	/// </summary>
	public override object invoke(object rules, object playerCards, object shuffleFn)
	{
		return invokeTyped(rules, playerCards, shuffleFn);
	}

	public override bool HasArity(int i)
	{
		// Only three-argument calls are accepted, matching the rules, player-cards, shuffle-fn
		// order.
		if (i != 3)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Vars are looked up once here but dereferenced with getRawRoot on every call, so rebinding
	/// find-second-flop-card, partner-pos or next-level takes effect without reloading this class.
	/// </summary>
	static FlopLevelDecider()
	{
		SuitKeyword = Keyword.intern(null, "suit");
		FlopCardsKeyword = Keyword.intern(null, "flop-cards");
		NumKeyword = Keyword.intern(null, "num");
		StartLineKeyword = Keyword.intern(null, "start-line");
		SourceSpanKeyword = Keyword.intern(null, "source-span");
		PlayerCountKeyword = Keyword.intern(null, "player-count");
		CampsLevelKeyword = Keyword.intern(null, "camps-level");
		EndColumnKeyword = Keyword.intern(null, "end-column");
		PosKeyword = Keyword.intern(null, "pos");
		CampsKeyword = Keyword.intern(null, "camps");
		ColumnKeyword = Keyword.intern(null, "column");
		CardKeyword = Keyword.intern(null, "card");
		JKeyword = Keyword.intern(null, "j");
		LineKeyword = Keyword.intern(null, "line");
		IntiFlopCardsKeyword = Keyword.intern(null, "inti-flop-cards");
		EndLineKeyword = Keyword.intern(null, "end-line");
		StartColumnKeyword = Keyword.intern(null, "start-column");
		LevelCardNumKeyword = Keyword.intern(null, "level-card-num");
		StartPosKeyword = Keyword.intern(null, "start-pos");
		PartnerPosVar = RT.var("nornerio.gd.core", "partner-pos");
		NthVar = RT.var("clojure.core", "nth");
		FindSecondFlopCardVar = RT.var("nornerio.gd", "find-second-flop-card");
		FirstVar = RT.var("clojure.core", "first");
		ZipmapVar = RT.var("clojure.core", "zipmap");
		RemoveVar = RT.var("clojure.core", "remove");
		SeqVar = RT.var("clojure.core", "seq");
		EqualVar = RT.var("clojure.core", "=");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		NotEqualVar = RT.var("clojure.core", "not=");
		NextLevelVar = RT.var("nornerio.gd.core", "next-level");
	}

	internal static Keyword SuitKeyword;

	internal static Keyword FlopCardsKeyword;

	internal static Keyword NumKeyword;

	internal static Keyword StartLineKeyword;

	internal static Keyword SourceSpanKeyword;

	internal static Keyword PlayerCountKeyword;

	internal static Keyword CampsLevelKeyword;

	internal static Keyword EndColumnKeyword;

	internal static Keyword PosKeyword;

	internal static Keyword CampsKeyword;

	internal static Keyword ColumnKeyword;

	internal static Keyword CardKeyword;

	internal static Keyword JKeyword;

	internal static Keyword LineKeyword;

	internal static Keyword IntiFlopCardsKeyword;

	internal static Keyword EndLineKeyword;

	internal static Keyword StartColumnKeyword;

	internal static Keyword LevelCardNumKeyword;

	internal static Keyword StartPosKeyword;

	internal static Var PartnerPosVar;

	internal static Var NthVar;

	internal static Var FindSecondFlopCardVar;

	internal static Var FirstVar;

	internal static Var ZipmapVar;

	internal static Var RemoveVar;

	internal static Var SeqVar;

	internal static Var EqualVar;

	internal static Var SeqPredicateVar;

	internal static Var NotEqualVar;

	internal static Var NextLevelVar;
}
