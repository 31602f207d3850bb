using RT = clojure.lang.RT;

/// <summary>
/// Parses played-card fields for :ddz and for the types mapped onto it (:pdk, :pdk15). Fields are
/// expected in the order [cards string, combo id, bomb flag].
/// </summary>
public class DdzDaPaiHandler : clojure.lang.AFunction
{
	/// <summary>
	/// Cache the value of reading the keyword :bomb-exploded?
	/// </summary>
	internal static clojure.lang.Keyword BombExplodedKey;
	/// <summary>
	/// Cache the value of reading the keyword :combo
	/// </summary>
	internal static clojure.lang.Keyword ComboKey;
	/// <summary>
	/// Cache the value of reading the keyword :cards
	/// </summary>
	internal static clojure.lang.Keyword CardsKey;
	/// <summary>
	/// Cache the value of #&apos;nornerio.integrated-client.legacy-game/cards-str-&gt;cards
	/// </summary>
	internal static clojure.lang.Var CardsStrToCardsVar;
	/// <summary>
	/// Cache the value of #&apos;nornerio.integrated-client.legacy-game/combo-id-&gt;combo-keyword
	/// </summary>
	internal static clojure.lang.Var ComboIdToComboKeywordVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/nth
	/// </summary>
	internal static clojure.lang.Var NthVar;
	/// <summary>
	/// Cache the value of #&apos;nornerio.integrated-client.legacy-game/bool-str-&gt;bool
	/// </summary>
	internal static clojure.lang.Var BoolStrToBoolVar;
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

	static DdzDaPaiHandler()
	{
		BombExplodedKey = clojure.lang.Keyword.intern(null, "bomb-exploded?");
		ComboKey = clojure.lang.Keyword.intern(null, "combo");
		CardsKey = clojure.lang.Keyword.intern(null, "cards");
		CardsStrToCardsVar = RT.var("nornerio.integrated-client.legacy-game", "cards-str->cards");
		ComboIdToComboKeywordVar = RT.var("nornerio.integrated-client.legacy-game", "combo-id->combo-keyword");
		NthVar = RT.var("clojure.core", "nth");
		BoolStrToBoolVar = RT.var("nornerio.integrated-client.legacy-game", "bool-str->bool");
		MapVar = RT.var("clojure.core", "map");
		SafeParseLongVar = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
		CardIndexToPokerCardVar = RT.var("nornerio.integrated-client.legacy-game", "card-index->PokerCard");
	}

	public override clojure.lang.APersistentMap invokeTyped(object gameType, object state, object fields)
	{
		// Each field read defaults to null when the fields seq is too short.
		object cardsStr = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(fields, 0L, null);
		object comboId = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(fields, 1L, null);
		object bombExploded = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(fields, 2L, null);
		// The :cards value is a lazy map over the card indexes, so card-index->PokerCard runs only
		// when something reads the cards. The combo keyword is resolved per gameType, so the
		// original type (for example :pdk) is passed through, not :ddz.
		return (clojure.lang.APersistentMap)RT.mapUniqueKeys(new object[] { CardsKey, ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(CardIndexToPokerCardVar.getRawRoot(), ((clojure.lang.IFn)CardsStrToCardsVar.getRawRoot()).invoke(cardsStr)), ComboKey, ((clojure.lang.IFn)ComboIdToComboKeywordVar.getRawRoot()).invoke(gameType, ((clojure.lang.IFn)SafeParseLongVar.getRawRoot()).invoke(comboId)), BombExplodedKey, ((clojure.lang.IFn)BoolStrToBoolVar.getRawRoot()).invoke(bombExploded) });
	}

	public override object invoke(object gameType, object state, object fields) => this.invokeTyped(gameType, state, fields);

	/// <summary>
	/// Three arguments, matching the parse-da-pai dispatch signature.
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
