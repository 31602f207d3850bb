using RT = clojure.lang.RT;

/// <summary>
/// Parses played-card fields for :sdh and for the types mapped onto it (:edh, :eqw, :prisavio). Fields
/// are expected in the order [round, current winner seat, cards string].
/// </summary>
public class SdhDaPaiHandler : clojure.lang.AFunction
{
	/// <summary>
	/// Cache the value of reading the keyword :voice-description
	/// </summary>
	internal static clojure.lang.Keyword VoiceDescriptionKey;
	/// <summary>
	/// Cache the value of reading the keyword :sdh-da-pai-voice-description
	/// </summary>
	internal static clojure.lang.Keyword SdhDaPaiVoiceDescriptionKey;
	/// <summary>
	/// Cache the value of reading the keyword :round
	/// </summary>
	internal static clojure.lang.Keyword RoundKey;
	/// <summary>
	/// Cache the value of reading the keyword :current-winner-seat-id
	/// </summary>
	internal static clojure.lang.Keyword CurrentWinnerSeatIdKey;
	/// <summary>
	/// Cache the value of reading the keyword :cards
	/// </summary>
	internal static clojure.lang.Keyword CardsKey;
	/// <summary>
	/// Cache the value of #&apos;nornerio.integrated-client.legacy-game/cards-str-&gt;cards
	/// </summary>
	internal static clojure.lang.Var CardsStrToCardsVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/nth
	/// </summary>
	internal static clojure.lang.Var NthVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/seq?
	/// </summary>
	internal static clojure.lang.Var IsSeqVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/map
	/// </summary>
	internal static clojure.lang.Var MapVar;
	/// <summary>
	/// Cache the value of #&apos;nornerio.integrated-client.utils/safe-parse-long
	/// </summary>
	internal static clojure.lang.Var SafeParseLongVar;
	/// <summary>
	/// Cache the value of #&apos;nornerio.integrated-client.legacy-game/card-index-&gt;PokerCard
	/// </summary>
	internal static clojure.lang.Var CardIndexToPokerCardVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/seq
	/// </summary>
	internal static clojure.lang.Var SeqVar;

	static SdhDaPaiHandler()
	{
		VoiceDescriptionKey = clojure.lang.Keyword.intern(null, "voice-description");
		SdhDaPaiVoiceDescriptionKey = clojure.lang.Keyword.intern(null, "sdh-da-pai-voice-description");
		RoundKey = clojure.lang.Keyword.intern(null, "round");
		CurrentWinnerSeatIdKey = clojure.lang.Keyword.intern(null, "current-winner-seat-id");
		CardsKey = clojure.lang.Keyword.intern(null, "cards");
		CardsStrToCardsVar = RT.var("nornerio.integrated-client.legacy-game", "cards-str->cards");
		NthVar = RT.var("clojure.core", "nth");
		IsSeqVar = RT.var("clojure.core", "seq?");
		MapVar = RT.var("clojure.core", "map");
		SafeParseLongVar = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
		CardIndexToPokerCardVar = RT.var("nornerio.integrated-client.legacy-game", "card-index->PokerCard");
		SeqVar = RT.var("clojure.core", "seq");
	}

	public override clojure.lang.APersistentMap invokeTyped(object gameType, object state, object fields)
	{
		object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(state);
		object stateMap = (((isSeq is bool b) ? b : (isSeq != null)) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)state)) : state);
		// The voice describer is taken from state under :sdh-da-pai-voice-description and is later
		// called as a function. If it is absent, the call below throws.
		object voiceDescription = RT.get(stateMap, SdhDaPaiVoiceDescriptionKey);
		object round = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(fields, 0L, null);
		object currentWinnerSeatId = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(fields, 1L, null);
		object cardsStr = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(fields, 2L, null);
		// The card list is parsed once and used twice: mapped to PokerCards for :cards, and passed
		// as raw indexes to the voice describer.
		object cards = ((clojure.lang.IFn)CardsStrToCardsVar.getRawRoot()).invoke(cardsStr);
		// :round and :current-winner-seat-id are parsed to longs, and :cards stays lazy.
		return (clojure.lang.APersistentMap)RT.mapUniqueKeys(new object[] { RoundKey, ((clojure.lang.IFn)SafeParseLongVar.getRawRoot()).invoke(round), CurrentWinnerSeatIdKey, ((clojure.lang.IFn)SafeParseLongVar.getRawRoot()).invoke(currentWinnerSeatId), CardsKey, ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(CardIndexToPokerCardVar.getRawRoot(), cards), VoiceDescriptionKey, ((clojure.lang.IFn)voiceDescription).invoke(cards) });
	}

	public override object invoke(object gameType, object state, object fields) => this.invokeTyped(gameType, state, fields);

	/// <summary>
	/// Arity 3: gameType, state and fields.
	/// </summary>
	public override bool HasArity(int arity)
	{
		if (arity != 3)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
}
